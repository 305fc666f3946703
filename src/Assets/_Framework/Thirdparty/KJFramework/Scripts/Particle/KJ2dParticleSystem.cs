/// <summary>
/// Particle system built lazily on game time. The first Singleton read constructs it and tops its
/// free list up to 500 KJ2dParticle objects before the base initialisation runs. Destroy terminates
/// it and clears the field, so the next read builds a new one.
/// </summary>
public class KJ2dParticleSystem : KJParticleSystem
{
	static KJ2dParticleSystem singleton;

	public static KJ2dParticleSystem Singleton
	{
		get
		{
			if (singleton == null)
			{
				singleton = new KJ2dParticleSystem();
				singleton.Initialize();
			}
			return singleton;
		}
	}

	public KJ2dParticleSystem()
	{
		timeSpaceType = KJTime.TimeSpaceType.Game;
	}

	public override void Initialize(int maxParticles = 500)
	{
		while (freeList.Count < maxParticles)
			freeList.Add(new KJ2dParticle());
		base.Initialize(maxParticles);
	}

	public static void Destroy()
	{
		if (singleton != null)
			singleton.Terminate();
		singleton = null;
	}
}
