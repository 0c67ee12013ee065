/*
 * Checks how clicks, walks, custom and interrupting animations, and the player characters behave
 * when the frame loop runs over a scene the test builds. Each fact opens a scene with Stage.Open.
 * The builder callback is given the scene's name, so a test can build different objects for each
 * scene. Time passes through Stage.Run, Host.Settle or Engine.Frame.
 */
using UnityEngine;
using Xunit;

public class CharacterTests {
	[Fact]
	public void AClickIsHandledAtOnceOrWalksToTheObjectToArriveOrShrugs() {
		Stage.Open("Street", scene => {
			Host.Character<BehaviourFBIGuy>("FBI Guy", 60, -40);
			Stage.Add<BehaviourLockRoller>("Closeup Roller");
			Stage.Add("Corner", 30, -80);
		});
		Clickable guy = GameObject.Find("FBI Guy").GetComponent<Clickable>();
		guy.Disabled = true;
		guy.Click("Click");
		guy.Disabled = false;
		// With one item queued on the Director, the click is expected not to start Dropsy walking.
		Director.Enqueue(1);
		guy.Click("Click");
		Assert.False(Player.Dropsy.walker.Walking);
		Host.Settle();
		Stage.Click("Closeup Roller", "Click");
		Assert.Equal(1, GameState.GetNumber("Closeup Roller"));
		Stage.Has(0, -60, Player.Dropsy.transform.position);
		// Once a walk point is set, the same click is expected to walk Dropsy to the corner at
		// (30, -80) and to log only the yell.
		guy.WalkToPoint = GameObject.Find("Corner").transform;
		Stage.Click("FBI Guy", "Click");
		Assert.Equal(new[] { "FBI Guy: Yell" }, Stage.Log);
		Stage.Has(30, -80, Player.Dropsy.transform.position);
		Stage.Click("FBI Guy", "Pearl Necklace");
		Assert.Equal("Shrug 3", Stage.Shown(Player.Dropsy.gameObject));
	}

	[Fact]
	public void AScriptedWalkEndsAfterTheTurnAndCallbackAndStopSkipsTheCallback() {
		Stage.Open("Street", scene => { });
		Walker walker = Player.Dropsy.walker;
		Directions seen = Directions.None;
		// The callback records the direction at the moment it runs, so seeing Up shows that the
		// final turn comes before the callback.
		Director.Enqueue(walker.ScriptWalkTo(-40, -60, Directions.Up, () => seen = walker.Direction));
		Stage.Run(0.1f);
		Assert.Equal(Directions.Left, walker.Direction);
		Host.Settle();
		Assert.Equal(Directions.Up, seen);
		Stage.Has(-40, -60, Player.Dropsy.transform.position);
		bool called = false;
		walker.WalkTo(100, -60, Directions.None, () => called = true);
		Stage.Run(0.2f);
		// The stop is checked in two ways: x stays fixed over the next 3 s, and the walk's
		// callback never runs.
		walker.Stop();
		float x = Player.Dropsy.transform.position.x;
		Stage.Run(3);
		Assert.Equal(x, Player.Dropsy.transform.position.x);
		Assert.False(called);
	}

	[Fact]
	public void ACustomAnimationEndsAfterItsFramesUnlessItLoopsOrIsNotHeld() {
		Stage.Open("Street", scene => { });
		AnimationManager manager = Player.Dropsy.manager;
		int ends = 0;
		manager.PlayCustom("Give", () => ends++);
		Stage.Run(0.3f);
		Assert.Equal(0, ends);
		Stage.Run(0.2f);
		Assert.Equal(1, ends);
		Assert.True(manager.NotPlayingCustom());
		// This animation is expected to end at once: ends reaches 2 without a frame passing.
		manager.PlayCustom("Not Held", () => ends++);
		Assert.Equal(2, ends);
		Player.Dropsy.GetComponent<AnimationController>().Animations[0].Loop = true;
		manager.PlayCustom("Give", () => ends++);
		Stage.Run(2);
		Assert.False(manager.NotPlayingCustom());
		// StopCustom is expected not to call the looping animation's callback, so ends stays 2.
		manager.StopCustom();
		Stage.Run(1);
		Assert.Equal(2, ends);
	}

	[Fact]
	public void TheControllerCallsOnFrameOnceAndAnInterruptGoesBack() {
		Stage.Open("Street", scene => Stage.Add("Mouth").AddComponent<AnimationController>().Animations = new[] {
			Host.Animation("Idle", 2), Host.Animation("Talk", 3), Host.Animation("Wave", 2), Host.Animation("Swallow", 10) });
		GameObject mouth = GameObject.Find("Mouth");
		AnimationController controller = mouth.GetComponent<AnimationController>();
		int gulps = 0;
		controller.Play("Swallow", 7, () => gulps++);
		Stage.Run(0.6f);
		Assert.Equal(0, gulps);
		Stage.Run(1.5f);
		Assert.Equal(1, gulps);
		controller.Play("Idle");
		controller.PlayAsInterrupt("Talk");
		Stage.Run(0.2f);
		Assert.StartsWith("Talk", Stage.Shown(mouth));
		Stage.Run(0.2f);
		Assert.StartsWith("Idle", Stage.Shown(mouth));
		// A plain Play right after an interrupt is expected to win, so Wave is shown rather than
		// Talk or a return to Idle.
		controller.PlayAsInterrupt("Talk");
		controller.Play("Wave");
		Stage.Run(0.4f);
		Assert.StartsWith("Wave", Stage.Shown(mouth));
	}

	[Fact]
	public void PlayersAreSetAsTheyWakeAndOnlyDropsyAndEughhAreKeptAcrossSceneLoads() {
		Stage.Open("Street", scene => {
			if (scene == "Street")
				Host.Character<Player>("Birdy", 250, -30);
		});
		Player birdy = Player.Birdy;
		Dropsy dropsy = Player.Dropsy;
		Assert.Equal("Dropsy", dropsy.name);
		Assert.Same(dropsy, Player.Current);
		Assert.Equal("Eughh", Player.Eughh.name);
		// After Park loads, Dropsy is expected to be the same object and Birdy null. Back in
		// Street, the builder makes a new Birdy.
		SceneBridge.ChangeToScene("Park");
		Stage.Run(0.1f);
		Assert.True(GameObject.Find("Dropsy") == dropsy.gameObject);
		Assert.True(Eughh.IsAvailable);
		Assert.Null(Player.Birdy);
		SceneBridge.ChangeToScene("Street");
		Stage.Run(0.1f);
		Assert.NotNull(Player.Birdy);
		Assert.NotSame(birdy, Player.Birdy);
	}
}
