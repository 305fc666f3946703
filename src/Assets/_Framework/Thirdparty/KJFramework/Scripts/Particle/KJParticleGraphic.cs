/*
 * Lists the graphic kinds an emitter can request; subclasses override Initialize to load their
 * visuals.
 */
using UnityEngine;

public class KJParticleGraphic {
    public enum Type {
        Default,
        Black,
        Flake,
        Electro,
        Star,
        Dust,
        Ring,
        Spark,
        Fire,
        Poison,
        Hex,
        Shock,
        Frost
    }

    public KJParticleGraphic() {
    }

    public virtual void Initialize() {

    }
}
