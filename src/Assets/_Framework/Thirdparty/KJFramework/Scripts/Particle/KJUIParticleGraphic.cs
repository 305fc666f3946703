/*
 * Maps graphic types to sprites loaded from Resources in Initialize; GetSprite returns the type's
 * only sprite or picks one at random. Eight of the types are registered, and asking for any other
 * type makes the dictionary indexer throw KeyNotFoundException.
 */
using UnityEngine;
using System.Collections.Generic;

public class KJUIParticleGraphic : KJParticleGraphic {
    Dictionary<Type, Sprite[]> dictionary;

    public KJUIParticleGraphic() {
    }

    /// <summary>
    /// Builds a new dictionary, so GetSprite works only after this runs, and a second run drops the
    /// earlier entries.
    /// </summary>
    public override void Initialize() {
        this.dictionary = new Dictionary<Type, Sprite[]>();
        Sprite[] sprites = new Sprite[] { Resources.Load<Sprite>("Particles/p_default") };
        this.dictionary.Add(KJParticleGraphic.Type.Default, sprites);

        sprites = new Sprite[] { Resources.Load<Sprite>("Particles/p_black") };
        this.dictionary.Add(KJParticleGraphic.Type.Black, sprites);

        sprites = new Sprite[] { Resources.Load<Sprite>("Particles/p_spark") };
        this.dictionary.Add(KJParticleGraphic.Type.Spark, sprites);

        sprites = new Sprite[] { Resources.Load<Sprite>("Particles/p_flake") };
        this.dictionary.Add(KJParticleGraphic.Type.Flake, sprites);

        sprites = new Sprite[] { Resources.Load<Sprite>("Particles/p_dust") };
        this.dictionary.Add(KJParticleGraphic.Type.Dust, sprites);

        sprites = new Sprite[] { Resources.Load<Sprite>("Particles/p_ring") };
        this.dictionary.Add(KJParticleGraphic.Type.Ring, sprites);

        sprites = new Sprite[] { Resources.Load<Sprite>("Particles/p_star") };
        this.dictionary.Add(KJParticleGraphic.Type.Star, sprites);

        sprites = new Sprite[] { Resources.Load<Sprite>("Particles/p_electro") };
        this.dictionary.Add(KJParticleGraphic.Type.Electro, sprites);
    }

    public Sprite GetSprite(KJParticleGraphic.Type type) {
        Sprite[] sprites = this.dictionary[type];
        if (sprites.Length == 1)
            return sprites[0];
        // The integer overload excludes the upper bound, so any index from 0 to Length-1 can come
        // back.
        int id = Random.Range(0, sprites.Length);
        return sprites[id];
    }
}
