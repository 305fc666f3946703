/*
 * Checks the framework pieces under every screen by booting the console player through Game,
 * setting up timers, tweens, bars, popups and scene fades, and advancing time with "wait" commands
 * before asserting on counters, transforms and the returned text. The particle tests skip booting
 * and wire a KJEmitter straight to a subclass whose particles record each direction handed to
 * SetSpeed.
 */
using UnityEngine;
using Xunit;

// The timer, tween, bar, popup, button, particle and scene rules that every screen rests on.
public class FrameworkTests
{
	[Fact]
	public void TimersFireOnceAfterTheirDelayOrEveryFrameUntilRemoved()
	{
		Game.Boot();
		int once = 0, every = 0;
		KJ.VoidDelegate tick = () => every++;
		// Delay 0.5 with count 1 runs once; delay 0 with count 0 runs every frame until
		// KJTime.Remove finds the same delegate, which is why tick is kept in a variable.
		KJTime.Add(() => once++, 0.5f, 1);
		KJTime.Add(tick, 0, 0);
		Game.Do("wait 0.25");
		Assert.Equal(0, once);
		Game.Do("wait 1");
		Assert.Equal(1, once);
		KJTime.Remove(tick);
		int seen = every;
		Game.Do("wait 1");
		// More than 60 calls across 1.25 s shows the zero-count timer ran each frame; the equal
		// count after another second shows removal stopped it.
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
		// Halfway through the one-second tween from scale 1 to 2, the value should sit near 1.5;
		// the 1.3 to 1.7 band allows for easing and frame steps.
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
		// With default KJEmitterData, a 50 px line from the origin is expected to send exactly 10
		// particles.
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
	public void ABarWithoutSmoothingCallsBackAtOnce()
	{
		Game.Boot();
		var bar = new GameObject("bar").AddComponent<KJBarBase>();
		bar.isSmooth = false;
		int done = 0;
		bar.SetValue(0.5f, () => done++);
		Assert.Equal(1, done);
	}

	// Settings over settings: both popups are anchored, so the first waits on the popup stack under the second.
	[Fact]
	public void BackShowsTheEarlierAnchoredPopupAndThenCloses()
	{
		Game.Boot();
		var first = SettingsPopup.Deploy();
		Game.Do("wait 1");
		var second = SettingsPopup.Deploy();
		Game.Do("wait 1");
		KJPopUp.Back();
		Game.Do("wait 1");
		// Unity's overloaded == reports a destroyed object as null, so this checks that the second
		// popup was destroyed, not just hidden.
		Assert.True(second == null);
		Assert.True(first.gameObject.activeSelf);
		KJPopUp.Back();
		Game.Do("wait 1");
		Assert.False(KJPopUp.Singleton.IsShowing);
	}

	[Fact]
	public void CloseDestroysTheAnchoredPopupAndThoseUnderIt()
	{
		Game.Boot();
		var first = SettingsPopup.Deploy();
		Game.Do("wait 1");
		var second = SettingsPopup.Deploy();
		Game.Do("wait 1");
		KJPopUp.Close();
		Game.Do("wait 1");
		Assert.True(first == null && second == null);
	}

	[Fact]
	public void ADraggableButtonReleasedOverAnotherIsDroppedOnIt()
	{
		Game.Boot();
		var source = new GameObject("source").AddComponent<KJButtonCore>();
		var target = new GameObject("target").AddComponent<KJButtonCore>();
		GameObject dropped = null;
		source.isDraggable = true;
		target.SetDropDelegate(g => dropped = g);
		var release = new UnityEngine.EventSystems.PointerEventData();
		// The raycast points at target, which is how the release finds the button under the
		// finger; the same event also serves as the press.
		release.pointerCurrentRaycast.gameObject = target.gameObject;
		source.OnPointerDown(release);
		source.OnPointerUp(release);
		Assert.Same(source.gameObject, dropped);
	}

	[Fact]
	public void FadeToSceneEndsInTheNamedScene()
	{
		Game.Boot();
		KJCore.Singleton.FadeToScene("Credit");
		// Game.Do returns the player's output, which names the scene once the fade has finished.
		Assert.Contains("scene: Credit", Game.Do("wait 1"));
	}
}
