/*
 * A single pooled particle. The emitter configures it through its setters, Deploy places it, and
 * the particle system calls Run each tick until Run returns true, then calls Terminate and returns
 * it to the free list. Run moves progress from 0 to 1 over the lifetime, integrates position,
 * applies acceleration and damping, and interpolates color and scale. Subclasses override Deploy,
 * Run and Terminate to show this state.
 */
using UnityEngine;
/// <summary>
/// Basic class that deals with particle rendering and pooling
/// </summary>
public class KJParticle {
    private float timeCurrent;
    private float timeMax;
    private float timeInverse;
    private float progress;
    private float progressInverse;

    protected float rotation;

    private float decceleration;
    /// <summary>
    /// Damping per second. A deceleration of 0.95 gives 3, so at a delta of 0.02 the speed is
    /// multiplied by 0.94 on each Run.
    /// </summary>
    private float inverseDecceleration;

    private float startSize;
    private float endSize;
    private float sizeFactor;

    protected Vector3 position;
    protected Vector3 speed;
    protected Vector3 acceleration;

    protected Color currentColor;
    protected Color startColor;
    protected Color endColor;

    private Transform linkedTransform;

    public float scale;
    
    public KJParticle() {
    }

    /// <summary>
    /// Resets only position and color; pooled particles keep their old time and size, so the
    /// setters must run before Deploy.
    /// </summary>
    public virtual void Deploy(Vector3 position) {
        this.position = position;
        this.currentColor = this.startColor;
    }

    public virtual void SetColor(Color startColor, Color endColor) {
        this.startColor = startColor;
        this.endColor = endColor;
    }

    /// <summary>
    /// Angle 0 points along +y and π/2 along +x; acceleration acts along the same line.
    /// </summary>
    public virtual void SetSpeed(float direction, float power, float _acceleration = 0) {
        this.speed.x = Mathf.Sin(direction) * power;
        this.speed.y = Mathf.Cos(direction) * power;
        this.acceleration.x = Mathf.Sin(direction) * _acceleration;
        this.acceleration.y = Mathf.Cos(direction) * _acceleration;
    }

    public virtual void SetDecceleration(float decceleration) {
        this.decceleration = decceleration;
        this.inverseDecceleration = (1 - decceleration) * 60;
    }

    public void SetLinkedTransform(Transform linkedTransform) {
        this.linkedTransform = linkedTransform;
    }

    /// <summary>
    /// A lifetime of 2 caches timeInverse as 0.5, so progress is a multiply rather than a divide.
    /// </summary>
    public void SetDecay(float time) {
        this.timeCurrent = this.timeMax = time;
        this.timeInverse = 1 / this.timeMax;
        this.progressInverse = 1;
        this.progress = 0;
        
    }

    public void SetSize(float startSize, float endSize = 0.0f) {
        this.startSize = startSize;
        this.endSize = endSize;
        this.sizeFactor = endSize - startSize;
        this.scale = startSize;
    }

    /// <summary>
    /// Clamping at 0 keeps progress at or below 1. With a lifetime of 0.5, after 0.2 seconds
    /// progress is 0.4 and scale is start + (end - start) × 0.4; it returns true once the time is
    /// used up.
    /// </summary>
    public virtual bool Run(float DeltaTime) {
        
        this.timeCurrent -= DeltaTime;
        if (this.timeCurrent < 0)
            this.timeCurrent = 0;

        this.progressInverse = this.timeCurrent * this.timeInverse;
        this.progress = 1 - this.progressInverse;

        this.position += this.speed * DeltaTime;
        this.speed += this.acceleration * DeltaTime;
        this.speed *= 1 - (this.inverseDecceleration * DeltaTime);
        
        this.currentColor = Color.Lerp(this.startColor, this.endColor, this.progress);
        this.scale = this.startSize + (this.sizeFactor * this.progress);

        return this.timeCurrent == 0;
    }

    public Vector3 CalibratedPosition{
        get {
            // Positions are local to the container transform, so its localPosition is added.
            if (this.linkedTransform != null)
                return this.linkedTransform.localPosition + this.position;
            return this.position;
        }
    }

    public Color color {
        get { return this.currentColor; }
    }

    public virtual void SetRotation(float direction) {
        this.rotation = direction;
    }
    public virtual void Terminate() {

    }
}
