/*
 * Holds the settings an emitter uses: ranged values sampled per particle, colors, sizes, and the
 * settings for connected, converging, burst and orbit modes. The constructor calls Reset for
 * defaults, and each setter changes one group. CopyFrom writes a model's values into this
 * instance, passing ranged properties through CopyDataFrom on the objects Reset created. KJEmitter
 * keeps its own copy and derives its mode flags from minimumGap and orbitCount.
 */
using UnityEngine;
/// <summary>
/// Data class for storing particle initialization data
/// </summary>
public class KJEmitterData {
    /// <summary>
    /// KJEmitter reads these as: None keeps rotation at 0, Random picks an angle in [0, 2π),
    /// Directional uses the sampled direction.
    /// </summary>
    public enum RotationType{
        None,
        Random,
        Directional
    }

    /// <summary>
    /// Particle lifetime in seconds, sampled once per particle and scaled by the emitter's
    /// multiplier.
    /// </summary>
    public KJRangedProperty decay;
    /// <summary>
    /// Radians; particles move along (sin, cos) of this value.
    /// </summary>
    public KJRangedProperty direction;
    public KJRangedProperty power;
    public KJRangedProperty decceleration;

    public Color startColor;
    public Color endColor;
    public float startSize;
    public float endSize;

    public RotationType rotationType;
    
    /// <summary>
    /// Zero disables connected mode; otherwise, the spacing of particles along the emitter's path.
    /// </summary>
    public float minimumGap;

    public bool isConverging;
    /// <summary>
    /// KJEmitter gives this to every particle as acceleration along its direction, whether or not
    /// isConverging is set.
    /// </summary>
    public float convergeAcceleration;

    public float spawnRadius;
    public float spawnWidth;
    public float spawnHeight;

    public int burstAmount;
    public float burstTime;
    /// <summary>
    /// Multipliers applied on each emitter Move during a burst; 1 leaves velocity and size
    /// unchanged.
    /// </summary>
    public float burstScaleFactor = 1;
    public float burstSpeedFactor = 1;

    /// <summary>
    /// KJEmitter's Burst overwrites this in its own copy.
    /// </summary>
    public int emissionsPerSecond;

    /// <summary>
    /// Zero disables orbit mode; otherwise, the number of evenly spaced arms.
    /// </summary>
    public int orbitCount;
    public float orbitYRatio;
    public float orbitSpeed;

    public KJParticleGraphic.Type _graphicType;
    public string graphicId = "Round";

    public KJEmitterData() {
        this.Reset();
    }

    /// <summary>
    /// The setter keeps graphicId equal to the enum name. The constructor's Reset goes through it,
    /// so graphicId reads "Default" after construction.
    /// </summary>
    public KJParticleGraphic.Type graphicType {
        get { return _graphicType;  }
        set { _graphicType = value;  graphicId = _graphicType.ToString(); }
    }

    /// <summary>
    /// Goes through the graphicType setter, so graphicId follows the model's type.
    /// </summary>
    public void CopyFrom(KJEmitterData model) {
        this.decay.CopyDataFrom(model.decay);
        this.direction.CopyDataFrom(model.direction);
        this.power.CopyDataFrom(model.power);
        this.decceleration.CopyDataFrom(model.decceleration);
        this.startColor = model.startColor;
        this.endColor = model.endColor;
        this.startSize = model.startSize;
        this.endSize = model.endSize;
        this.rotationType = model.rotationType;
        this.minimumGap = model.minimumGap;
        this.isConverging = model.isConverging;
        this.convergeAcceleration = model.convergeAcceleration;
        this.spawnRadius = model.spawnRadius;
        this.spawnWidth = model.spawnWidth;
        this.spawnHeight = model.spawnHeight;
        this.burstAmount = model.burstAmount;
        this.burstTime = model.burstTime;
        this.burstScaleFactor = model.burstScaleFactor;
        this.burstSpeedFactor = model.burstSpeedFactor;
        this.emissionsPerSecond = model.emissionsPerSecond;
        this.orbitCount = model.orbitCount;
        this.orbitYRatio = model.orbitYRatio;
        this.orbitSpeed = model.orbitSpeed;

        this.graphicType = model.graphicType;
    }



    /// <summary>
    /// Creates new ranged-property objects, so references taken from the old ones no longer affect
    /// this data.
    /// </summary>
    public void Reset() {
        this.decay = new KJRangedProperty();
        this.direction = new KJRangedProperty();
        this.power = new KJRangedProperty();
        this.decceleration = new KJRangedProperty();

        this.decay.SetValueMinMax(0.5f, 1.0f);
        this.direction.SetValueMinMax(0f);
        this.power.SetValueMinMax(0f);
        this.decceleration.SetValueMinMax(1f); // 1 gives no difference

        this.startColor = new Color(1f, 0.6f, 0f, 1f);
        this.endColor = new Color(1f, 0f, 0f, 1f);
        this.startSize = 1;
        this.endSize = 0;
        this.emissionsPerSecond = 30;
        this.rotationType = RotationType.None;

        this.minimumGap = 0;

        this.isConverging = false;
        this.convergeAcceleration = 0;

        this.spawnRadius = 15;
        this.spawnWidth = this.spawnHeight = 0;

        this.burstAmount = 0;
        this.burstTime = 0;
        this.burstScaleFactor = 1;
        this.burstSpeedFactor = 1;

        this.orbitCount = 0;
        this.orbitYRatio = 1;
        this.orbitSpeed = 2;

        this.graphicType = KJParticleGraphic.Type.Default;
    }

    public void SetSize(float startSize, float endSize = 0) {
        this.startSize = startSize;
        this.endSize = endSize;
    }

    public void SetRotation(RotationType rotationType) {
        this.rotationType = rotationType;
    }

    /// <summary>
    /// A max of -1 means a fixed value: SetDecay(0.5) sets a range of 0.5 to 0.5, so -1 can't be
    /// passed as a real max.
    /// </summary>
    public void SetDecay(float min, float max = -1) {
        if (max == -1)
            max = min;
        this.decay.SetValueMinMax(min, max);
    }

    public void SetPower(float min, float max = -1) {
        if (max == -1)
            max = min;
        this.power.SetValueMinMax(min, max);
    }

    public void SetDecceleration(float min, float max = -1) {
        if (max == -1)
            max = min;
        this.decceleration.SetValueMinMax(min, max);
    }

    public void SetDirection(float min, float max = -1) {
        if (max == -1)
            max = min;
        this.direction.SetValueMinMax(min, max);
    }

    // Connected

    public void SetConnectedGap(float gap = 5) {
        // Any positive gap turns on connected mode once KJEmitter.Calibrate runs; with the default
        // of 5, a 12-unit move emits three particles.
        this.minimumGap = gap;
    }

    // Converging

    public void SetConverge(float acceleration = 0) {
        // Nothing here clears isConverging again except Reset or CopyFrom.
        this.isConverging = true;
        this.convergeAcceleration = acceleration;
    }

    // Radius/Size modes

    public void SetRadius(float radius = 0) {
        this.spawnRadius = radius;
    }

    public void SetSpawnBox(float width = 0, float height = 0) {
        this.spawnWidth = width;
        this.spawnHeight = height;
    }

    // Burst Mode

    public void SetExplodeAmount(int amount = 50) {
        // Used by Explode when it is called with no amount, and by Burst to derive its rate.
        this.burstAmount = amount;
    }

    public void SetBurstData(int amount = 50, float time = 0.3f, float speedFactor = 1f, float scaleFactor = 1f) {
        // Defaults give 50 particles over 0.3 seconds, which Burst turns into 166 per second.
        this.burstAmount = amount;
        this.burstTime = time;
        this.burstSpeedFactor = speedFactor;
        this.burstScaleFactor = scaleFactor;
    }

    public void SetEmissionRate(int emissionRate = 30) {
        this.emissionsPerSecond = emissionRate;
    }

    public void SetOrbit(int orbitCount = 3, float orbitSpeed = 2, float orbitYRatio = 1) {
        // Defaults give three arms 120 degrees apart, turning 2 radians per second.
        this.orbitCount = orbitCount;
        this.orbitSpeed = orbitSpeed;
        this.orbitYRatio = orbitYRatio;
    }

    // Graphic
    public void SetGraphic(KJParticleGraphic.Type graphicType) {
        this.graphicType = graphicType;
    }

    // Color
    public void SetColor(Color startColor, Color endColor) {
        this.startColor = startColor;
        this.endColor = endColor;
    }
}
