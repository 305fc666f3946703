using UnityEngine;
using Xunit;

// The timer, tween, particle and scene rules that every screen rests on.
public class FrameworkTests
{
	[Fact]
	public void TimersFireOnceAfterTheirDelayOrEveryFrameUntilRemoved()
	{
		Game.Boot();
		int once = 0, every = 0;
		PELVODEX.VoidDelegate tick = () => every++;
		KJTime.Add(() => once++, 0.5f, 1);
		KJTime.Add(tick, 0, 0);
		Game.Do("wait 0.25");
		Assert.Equal(0, once);
		Game.Do("wait 1");
		Assert.Equal(1, once);
		KJTime.Remove(tick);
		int seen = every;
		Game.Do("wait 1");
		Assert.True(seen > 60);
		Assert.Equal(seen, every);
	}

	[Fact]
	public void ATweenMovesItsValueOverItsTimeAndCallsBackOnce()
	{
		Game.Boot();
		var target = new GameObject("target");
		int done = 0;
		KJTween.ScaleTo(target, 2f, 1f, () => done++);
		Game.Do("wait 0.5");
		Assert.InRange(target.transform.localScale.x, 1.3f, 1.7f);
		Game.Do("wait 1");
		Assert.Equal(2f, target.transform.localScale.x, 3);
		Assert.Equal(1, done);
	}

	// A particle system that keeps the direction each particle is sent in.
	class Particles : KJParticleSystem
	{
		public System.Collections.Generic.List<float> sent = new System.Collections.Generic.List<float>();
		class Dot : KJParticle
		{
			public Particles system;
			public override void SetSpeed(float direction, float power, float acceleration = 0) { system.sent.Add(direction); }
		}
		public override KJParticle GetNewParticle() { return new Dot { system = this }; }
	}

	[Fact]
	public void AnEmittersLineGetsItsParticlesPer100PxOfItsLength()
	{
		var system = new Particles();
		var emitter = new KJEmitter();
		emitter.Initialize(system);
		emitter.SetEmitterData(new KJEmitterData());
		emitter.SpawnLine(Vector2.zero, new Vector2(50, 0));
		Assert.Equal(10, system.sent.Count);
	}

	[Fact]
	public void AnEmittersOwnDirectionSendsItsParticles()
	{
		var system = new Particles();
		var emitter = new KJEmitter();
		emitter.Initialize(system);
		emitter.SetEmitterData(new KJEmitterData());
		emitter.SetDirection(1.5f);
		emitter.Explode(2);
		Assert.Equal(new[] { 1.5f, 1.5f }, system.sent);
	}

	[Fact]
	public void FadeToSceneEndsInTheNamedScene()
	{
		Game.Boot();
		KJCore.Singleton.FadeToScene("Credit");
		Assert.Contains("scene: Credit", Game.Do("wait 1"));
	}
}
