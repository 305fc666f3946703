/*
 * Particle system on UI time, built lazily by its Singleton property with a free list topped up to
 * 500 KJUIParticle objects. GetNewParticle creates a GameObject with an Image the first time a
 * particle is handed out and moves it under the parent set by SetParent. SetGraphic takes its
 * sprite from the graphic set up in the constructor.
 */
using UnityEngine;
using UnityEngine.UI;

public class KJUIParticleSystem : KJParticleSystem
{
	static KJUIParticleSystem singleton;
	KJUIParticleGraphic graphic = new KJUIParticleGraphic();
	Transform parent;

	public static KJUIParticleSystem Singleton
	{
		get
		{
			if (singleton == null)
			{
				singleton = new KJUIParticleSystem();
				singleton.Initialize();
			}
			return singleton;
		}
	}

	public KJUIParticleSystem()
	{
		timeSpaceType = KJTime.TimeSpaceType.UI;
		graphic.Initialize();
	}

	public override void Initialize(int maxParticles = 500)
	{
		while (freeList.Count < maxParticles)
			freeList.Add(new KJUIParticle());
		base.Initialize(maxParticles);
	}

	public void SetParent(Transform parent)
	{
		this.parent = parent;
	}

	public override KJParticle GetNewParticle()
	{
		KJUIParticle particle = (KJUIParticle)base.GetNewParticle();
		if (particle.gameObject == null)
		{
			GameObject g = new GameObject("Particle");
			g.AddComponent<Image>();
			particle.SetGameObject(g);
		}
		// Reparents only when the parent differs. Passing false keeps the particle's local layout
		// under the new parent.
		if (particle.gameObject.transform.parent != parent)
			particle.gameObject.transform.SetParent(parent, false);
		return particle;
	}

	public override void SetGraphic(KJParticle particle, KJParticleGraphic.Type graphicType)
	{
		((KJUIParticle)particle).SetGraphic(graphic.GetSprite(graphicType));
	}
}
