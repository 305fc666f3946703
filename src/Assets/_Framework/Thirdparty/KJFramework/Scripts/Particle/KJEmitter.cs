/*
 * Drives one particle emitter on behalf of a KJParticleSystem. Call Initialize once, then
 * SetEmitterData, which copies the settings and calls Calibrate to derive the mode flags. Start
 * puts the emitter in the system's active list, and the system then calls Run on every tick. Run
 * builds up the emissions owed, moves the emitter, and spawns particles in plain, orbit or
 * connected mode. Each particle comes from the system's pool through GetNewParticle. A burst
 * counts down and calls Terminate, which hands the emitter back to the system's free list.
 */
using UnityEngine;

public class KJEmitter {
    /// <summary>
    /// Private copy made in Initialize; SetEmitterData copies into it, and Burst overwrites its
    /// emissionsPerSecond until the next SetEmitterData.
    /// </summary>
    private KJEmitterData emitterData;
    /// <summary>
    /// Given to every emitted particle, which adds this transform's localPosition when it reports
    /// its position.
    /// </summary>
    private Transform particleLinkedTransform;
    public Vector2 position;
    public Vector2 velocity;
    public Vector3 offset;

    /// <summary>
    /// SetObjectLink keeps only one of these three set; Move checks the GameObject first, then the
    /// KJObject, then the camera subject.
    /// </summary>
    public KJObject linkedKJObject;
    public GameObject linkedGameObject;
    public KJCameraSubject linkedCameraSubject;

    private float burstTime;
    /// <summary>
    /// Fractional count of emissions owed. At 30 per second and a delta of 0.016 it gains 0.48, so
    /// SpawnParticles emits one and leaves -0.52; the next frame reaches -0.04 and emits none,
    /// which averages 30 per second.
    /// </summary>
    private float emissionsDue;
    /// <summary>
    /// Multiplies every particle's start and end size; it is reset to 1 by Calibrate, Burst and
    /// SpawnLine, and shrinks by burstScaleFactor on each Move during a burst.
    /// </summary>
    private float sizeFactor;
    private float currentOrbitDirection;
    /// <summary>
    /// Angle between orbit arms, 2π divided by orbitCount; it is read only when isOrbit is set,
    /// which needs a nonzero orbitCount.
    /// </summary>
    private float orbitFactor;

    private bool hasBeenInit;
    /// <summary>
    /// While true, the next SpawnConnectedMode only records the current point and emits nothing.
    /// </summary>
    private bool firstConnection = true;
    private bool isActive;
    private bool isBursting;
    private bool isConnected;
    private bool isOrbit;

    private Vector2 currentPoint;
    private Vector2 oldPoint;
    
    private KJParticleSystem particleSystem;

    /// <summary>
    /// Per-emitter copy of the data's direction range; SetDirection changes only this copy, and
    /// Calibrate overwrites it again.
    /// </summary>
    public KJRangedProperty direction = new KJRangedProperty();

    /// <summary>
    /// The guard keeps repeated calls from replacing emitterData; this must run before
    /// SetEmitterData or Start, which read emitterData and particleSystem.
    /// </summary>
    public void Initialize(KJParticleSystem particleSystem) {
        if (this.hasBeenInit) {
            return;
        }
        this.hasBeenInit = true;
        this.emitterData = new KJEmitterData();
        this.particleSystem = particleSystem;
    }
    /// <summary>
    /// Mode flags are derived only in Calibrate, so fields changed on emitterData afterwards take
    /// effect only after Calibrate runs again.
    /// </summary>
    public void SetEmitterData(KJEmitterData emitterData) {
        this.emitterData.CopyFrom(emitterData);
        Calibrate();
    }

    /// <summary>
    /// The isActive guard stops the system from listing the emitter twice; resetting
    /// firstConnection keeps connected mode from drawing a line back to the point where the emitter
    /// last stopped.
    /// </summary>
    public void Start() {
        if (this.isActive) {
            return;
        }
        this.isActive = true;
        this.firstConnection = true;
        this.particleSystem.StartEmitter(this);
    }

    /// <summary>
    /// Move runs before spawning so new particles appear at this tick's position; the burst timer
    /// is checked after spawning, so the last burst tick still emits.
    /// </summary>
    public void Run(float DeltaTime) {
        this.emissionsDue += this.emitterData.emissionsPerSecond * DeltaTime;
        if (this.isOrbit) {
            this.currentOrbitDirection += this.emitterData.orbitSpeed * DeltaTime;
        }
        this.Move();
        this.SpawnParticles();
        this.SpawnConnectedMode();
        if (this.isBursting) {
            this.burstTime -= DeltaTime;
            if (this.burstTime <= 0) {
                this.Terminate();
            }
        }
    }

    /// <summary>
    /// During a burst the emitter moves by velocity once per call, not scaled by delta time. With a
    /// speed factor of 0.9 the step after three calls is 0.729 of the first. A link assigned
    /// afterwards overrides the drift.
    /// </summary>
    private void Move() {
        if (this.isBursting) {
            this.position += this.velocity;
            this.velocity *= this.emitterData.burstSpeedFactor;
            this.sizeFactor *= this.emitterData.burstScaleFactor;
        }

        if (this.linkedGameObject != null) {
            // The sum is a Vector3 and the assignment to the Vector2 position drops z.
            this.position = linkedGameObject.transform.position + this.offset;
        }
        else
            if (this.linkedKJObject != null) {
            this.position = linkedKJObject.Position + this.offset;
        }
        else
            if (this.linkedCameraSubject != null) {
            this.position = this.offset + this.linkedCameraSubject.Position;
        }
        
    }

    /// <summary>
    /// Emits immediately, with or without Start. Passing 0 uses burstAmount, and a negative amount
    /// emits nothing.
    /// </summary>
    public void Explode(int amount = 0) {
        if (amount == 0)
            amount = this.emitterData.burstAmount;
        while (amount > 0) {
            this.EmitSingleParticle();
            amount--;
        }
    }

    /// <summary>
    /// Spreads burstAmount over burstTime, with the fraction truncated: 50 over 0.3 seconds gives
    /// 166 per second.
    /// </summary>
    public void Burst(Vector2 _velocity) {
        this.sizeFactor = 1;
        this.isBursting = true;
        this.burstTime = this.emitterData.burstTime;
        this.velocity = _velocity;
        this.emitterData.emissionsPerSecond = (int)(this.emitterData.burstAmount / this.emitterData.burstTime);
        this.Start();
    }

    /// <summary>
    /// Direction is in radians; 0 gives velocity (0, -power) and π/2 gives (power, 0).
    /// </summary>
    public void Burst(float direction, float power) {
        float velocityX = (Mathf.Sin(direction) * power);
        float velocityY = (-Mathf.Cos(direction) * power);
        this.Burst(new Vector2(velocityX, velocityY));
    }

    /// <summary>
    /// Count is distance/100 × particlesPer100px, truncated, so 250 units at 20 gives 50 particles
    /// at random points. Each decay multiplier is endDecayFactor + t, capped at 1: with 0.5, a
    /// particle at t=0.2 gets 0.7, so particles near fromPosition die sooner.
    /// </summary>
    public void SpawnLine(Vector2 fromPosition, Vector2 toPosition, int particlesPer100px = 20, float endDecayFactor = 1) {
        this.sizeFactor = 1;
        float distance = Vector3.Distance(fromPosition, toPosition) * 0.01f;
        int loops = (int)(distance * particlesPer100px);
        float factor = 1;

        while (loops > 0) {
            loops--;
            factor = Random.value;
            Vector3 pos = Vector3.Lerp(fromPosition, toPosition, factor);
            float _endDecayFactor = endDecayFactor + factor * 1;
            if (_endDecayFactor > 1)
                _endDecayFactor = 1;

            this.EmitSingleParticle(pos, _endDecayFactor);
        }

    }

    private void SpawnParticles() {
        // Each whole emission owed produces one particle, or one per orbit arm in orbit mode.
        while (this.emissionsDue > 0) {
            if (this.isOrbit) {
                int orbitIterator = this.emitterData.orbitCount;
                while (orbitIterator > 0) {
                    // The iterator runs from orbitCount down to 1, and each value offsets its
                    // arm's angle by that many orbitFactor steps.
                    this.EmitSingleParticle(this.position, 1, orbitIterator);
                    orbitIterator--;
                }
            }
            else {
                this.EmitSingleParticle();
            }
            this.emissionsDue--;
        }
    }

    private void EmitSingleParticle() {
        this.EmitSingleParticle(this.position);
    }

    /// <summary>
    /// Takes a particle from the pool, which may reuse the oldest live one. It samples decay,
    /// direction and power once, picks rotation and spawn offset by mode, then configures the
    /// particle and deploys it.
    /// </summary>
    private void EmitSingleParticle(Vector2 emissionPosition, float decayMultiplier = 1, int orbitSequence = 0) {
        KJParticle newParticle = this.particleSystem.GetNewParticle();

        float decay = this.emitterData.decay.Value * decayMultiplier;
        float direction = this.direction.Value;
        float power = this.emitterData.power.Value;

        float emitAngle = 0;
        float emitRadius = 0;
        float emitDirection = 0;

        // RotationType.None leaves the rotation at 0.
        if (emitterData.rotationType == KJEmitterData.RotationType.Directional) {
            emitDirection = direction;
        }
        else if (emitterData.rotationType == KJEmitterData.RotationType.Random) {
            emitDirection = UnityEngine.Random.value * Mathf.PI * 2;
        }

        if (this.emitterData.isConverging) {
            // Starts the particle behind the emitter by the distance it will travel in its
            // lifetime, not counting deceleration. With power 100, decay 0.5, no acceleration and
            // spawnRadius 15, it spawns 65 back, travels 50 and ends 15 short of the emitter.
            float midRadius = emitterData.spawnRadius + power * decay + emitterData.convergeAcceleration * decay * decay / 2f;

            emissionPosition.x -= Mathf.Sin(direction) * midRadius;
            emissionPosition.y -= Mathf.Cos(direction) * midRadius;
        }
        else if (this.isOrbit) {
            emitAngle = this.currentOrbitDirection + orbitSequence * this.orbitFactor;
            emitRadius = emitterData.spawnRadius;
            emissionPosition.x += Mathf.Sin(emitAngle) * emitRadius;
            // orbitYRatio squashes the circle; 0.5 gives an ellipse half as tall as it is wide.
            emissionPosition.y += Mathf.Cos(emitAngle) * emitRadius * emitterData.orbitYRatio;
        }
        else {
            emissionPosition += Random.insideUnitCircle * emitterData.spawnRadius;
        }

        this.particleSystem.SetGraphic(newParticle, this.emitterData.graphicType);
        newParticle.SetDecay(decay);
        newParticle.SetSize(this.sizeFactor * this.emitterData.startSize, this.sizeFactor * this.emitterData.endSize);
        newParticle.SetLinkedTransform(this.particleLinkedTransform);

        newParticle.SetDecceleration(this.emitterData.decceleration.Value);
        // Speed uses the sampled direction, not emitDirection, and gets convergeAcceleration even
        // when converging is off.
        newParticle.SetSpeed(direction, power, this.emitterData.convergeAcceleration);
        newParticle.SetRotation(emitDirection);
        newParticle.SetColor(this.emitterData.startColor, this.emitterData.endColor);

        newParticle.Deploy(emissionPosition);
    }

    /// <summary>
    /// Fills the path the emitter moved since the last tick. A 12-unit move with a gap of 5 gives
    /// loops of 2.4, 1.4 and 0.4, placing particles at t=1, 0.58 and 0.17, from oldPoint toward the
    /// current point. A move of gap size or less emits one particle at oldPoint.
    /// </summary>
    private void SpawnConnectedMode() {
        if (!this.isConnected) {
            return;
        }
        this.currentPoint = this.position;
        if (!firstConnection) {
            float distance = Vector3.Distance(this.currentPoint, this.oldPoint);
            float loops;
            if (distance > this.emitterData.minimumGap) {
                loops = distance / emitterData.minimumGap;
            }
            else {
                loops = 1;
            }
            float loopFactor = 1 / loops;
            while (loops > 0) {
                Vector2 pointOnLine = Vector3.Lerp(this.currentPoint, this.oldPoint, loops * loopFactor);
                this.EmitSingleParticle(pointOnLine);
                loops--;
            }
        }
        else {
            this.firstConnection = false;
        }
        this.oldPoint = this.currentPoint;
    }

    /// <summary>
    /// Clears links, offset and container, then recalibrates; it leaves emitterData and the active
    /// state untouched, and GetNewEmitter calls it.
    /// </summary>
    public void Reset() {
        this.particleLinkedTransform = null;

        this.linkedKJObject = null;
        this.linkedGameObject = null;
        this.linkedCameraSubject = null;
        this.offset = Vector3.zero;
        this.Calibrate();
    }

    public void Calibrate() {
        this.sizeFactor = 1;
        // The flag below stops this value from being read when orbitCount is 0.
        this.orbitFactor = (Mathf.PI * 2) / (float)this.emitterData.orbitCount;
        this.isBursting = false;
        this.firstConnection = true;
        // A minimumGap of 0 turns connected mode off, and an orbitCount of 0 turns orbit off.
        this.isConnected = this.emitterData.minimumGap == 0 ? false : true;
        this.isOrbit = this.emitterData.orbitCount == 0 ? false : true;
        this.direction.CopyDataFrom(this.emitterData.direction);

    }

    /// <summary>
    /// Call this after SetEmitterData, because Calibrate replaces the value.
    /// </summary>
    public void SetDirection(float baseValue, float range = 0.0f) {
        this.direction.SetValueBase(baseValue, range);
    }

    public void SetObjectLink(GameObject target) {
        this.linkedGameObject = target;
        this.linkedKJObject = null;
        this.linkedCameraSubject = null;
    }

    public void SetObjectLink(KJObject target) {
        this.linkedKJObject = target;
        this.linkedGameObject = null;
        this.linkedCameraSubject = null;
    }

    public void SetObjectLink(KJCameraSubject target) {
        this.linkedCameraSubject = target;
        this.linkedKJObject = null;
        this.linkedGameObject = null;
    }

    public void SetParticleContainer(Transform target) {
        this.particleLinkedTransform = target;
    }

    /// <summary>
    /// Particles already emitted keep living; only emission stops.
    /// </summary>
    public void Terminate() {
        if (!this.isActive) {
            return;
        }
        this.isActive = false;
        this.particleSystem.StopEmitter(this);
    }
}
