/*
 * Owns a fixed pool of particles and a set of emitters, and ticks them from a KJTime callback.
 * Initialize fills the free list and calls Start, which registers Run with KJTime once. Each Run
 * updates particles, moves finished ones to the free list, then runs emitters, which draw new
 * particles through GetNewParticle, and finally calls Render for subclasses. When the free list is
 * empty, the oldest live particle is reused.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// This class sets up a particle system to work with, emitter(s) and particles
/// </summary>
public class KJParticleSystem {
    /// <summary>
    /// Found in Initialize from timeSpaceType; each Run reads DeltaTime from it.
    /// </summary>
    protected KJTime.TimeSpace timeSpace;
    protected KJTime.TimeSpaceType timeSpaceType;

    protected int maxParticleCount;

    private bool isActive;

    protected List<KJParticle> activeList = new List<KJParticle>();
    protected List<KJParticle> freeList = new List<KJParticle>();
    protected List<KJParticle> removeList = new List<KJParticle>();

    protected List<KJEmitter> activeEmitters = new List<KJEmitter>();
    protected List<KJEmitter> freeEmitters = new List<KJEmitter>();

    public KJParticleSystem() {
    }

    public virtual void Initialize(int maxParticles = 500) {
        this.maxParticleCount = maxParticles;
        // Only adds until the count is reached, so calling again with a smaller number does not
        // shrink the pool.
        while (this.freeList.Count < this.maxParticleCount) {
            this.freeList.Add(new KJParticle());
        }

        this.timeSpace = KJTime.GetTimeSpaceOf(this.timeSpaceType);
        this.Start();
            
    }

    public virtual void Start() {
        if (this.isActive) {
            return;
        }
        KJTime.Add(this.timeSpaceType, new KJ.VoidDelegate(Run), 0, 0);

        this.isActive = true;

    }

    public virtual void Run() {

        // Walking backwards keeps RemoveAt from shifting entries that are not yet visited.
        int index = this.activeList.Count;
        while (index > 0) {
            index--;
            

            if (this.activeList[index].Run(this.timeSpace.DeltaTime)) {
                // Remove

                this.activeList[index].Terminate();

                this.freeList.Add(this.activeList[index]);
                this.activeList.RemoveAt(index);
            }
        }

        // Backwards too, because an emitter that ends its burst calls StopEmitter and removes
        // itself from this list.
        index = this.activeEmitters.Count;
        while(index > 0){
            index--;
            this.activeEmitters[index].Run(this.timeSpace.DeltaTime);
        }

        this.Render();
    }

    public virtual void Render() {
 
    }

    /// <summary>
    /// New particles go to the end of activeList, so index 0 is always the oldest live one.
    /// </summary>
    public virtual KJParticle GetNewParticle() {
        KJParticle particle;
        if (this.freeList.Count > 0) {
            particle = this.freeList[0];
            this.freeList.RemoveAt(0);
        }
        else {
            particle = this.RecycleParticle();
        }
        this.activeList.Add(particle);
        return particle;
    }

    /// <summary>
    /// Needs a non-empty activeList; the particle is handed back still holding its old state.
    /// </summary>
    public virtual KJParticle RecycleParticle() {
        KJParticle particle = this.activeList[0];
        this.activeList.RemoveAt(0);
        return particle;
    }

    /// <summary>
    /// A new emitter is put in freeEmitters, and a reused one is not taken out of it, so two calls
    /// without Start return the same emitter; Start moves it to the active list.
    /// </summary>
    public virtual KJEmitter GetNewEmitter() {
        KJEmitter emitter;

        if (this.freeEmitters.Count > 0) {
            emitter = this.freeEmitters[0];
        }
        else {
            emitter = new KJEmitter();
            emitter.Initialize(this);
            this.freeEmitters.Add(emitter);
        }
        emitter.Reset();

        return emitter;
    }

    public virtual void StartEmitter(KJEmitter emitter) {
        this.freeEmitters.Remove(emitter);
        this.activeEmitters.Add(emitter);
    }

    public virtual void StopEmitter(KJEmitter emitter) {
        this.activeEmitters.Remove(emitter);
        this.freeEmitters.Add(emitter);
    }

    public virtual void SetGraphic(KJParticle particle, KJParticleGraphic.Type graphicType) {

    }

    public virtual void Terminate() {
        if (!this.isActive) {
            return;
        }
        // Every live particle goes back to the free list before the emitters stop.
        int index = this.activeList.Count;
        while (index > 0) {
            index--;

            this.activeList[index].Terminate();

            this.freeList.Add(this.activeList[index]);
            this.activeList.RemoveAt(index);
        }

        index = this.activeEmitters.Count;
        while (index > 0) {
            index--;
            // Each emitter's Terminate calls StopEmitter, which removes it from the list being
            // walked backwards.
            this.activeEmitters[index].Terminate();
        }

        this.isActive = false;

        KJTime.Remove(new KJ.VoidDelegate(Run));

        this.Render();
    }
}
