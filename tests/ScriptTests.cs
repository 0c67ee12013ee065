/*
 * Drives the cutscene scripting through Director's queue and checks the timing rules that scripts
 * rely on: one step started per frame, numbers as waits, Until and Finally, scripts that carry on
 * across scene loads, dialogue, sound, fades and the camera. Each test starts with Stage.Open,
 * which resets the static game state. It then advances time with Engine.Frame or Stage.Run, which
 * runs 30 frames for each second asked.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ScriptTests {
	[Fact]
	public void StepsRunInOrderOneStartedAFrameAndBlockControlUntilTheLastFinishes() {
		Stage.Open("Street", scene => { });
		List<string> ran = new List<string>();
		// Both steps are queued at once, yet the second only runs on the frame after the first.
		// Control is blocked as soon as they are queued, before any frame runs.
		Director.Enqueue(ScriptEvent.Do(() => ran.Add("a")), ScriptEvent.Do(() => ran.Add("b")));
		Assert.True(Director.BlockControl);
		Engine.Frame();
		Assert.Equal(new[] { "a" }, ran);
		Engine.Frame();
		Assert.Equal(new[] { "a", "b" }, ran);
		Assert.False(Director.BlockControl);
	}

	[Fact]
	public void NumbersWaitThatManySecondsWhateverTheirTypeAndNullIsSkipped() {
		Stage.Open("Street", scene => { });
		bool done = false;
		// 1 + 0.5f + 0.5 makes two seconds of waiting across int, float and double, and the null
		// adds nothing. Stage.Run(2) is 60 frames, which is not enough because each step also
		// takes a frame to start, so the flag only flips during the extra 0.2 seconds.
		Director.Enqueue(1, 0.5f, 0.5, null, ScriptEvent.Do(() => done = true));
		Stage.Run(2);
		Assert.False(done);
		Stage.Run(0.2f);
		Assert.True(done);
	}

	[Fact]
	public void UntilFinishesOnTheFrameItsConditionHoldsAndFinallyRunsOnce() {
		Stage.Open("Street", scene => { });
		bool ready = false;
		int finals = 0;
		// Until keeps the step open, and control blocked, while ready is false. Finally runs when
		// the step ends, so finals goes from 0 to 1 and no higher.
		Director.Enqueue(ScriptEvent.Do(() => { }).Until(() => ready).Finally(() => finals++));
		Stage.Run(1);
		Assert.Equal(0, finals);
		Assert.True(Director.BlockControl);
		ready = true;
		Stage.Run(1);
		Assert.Equal(1, finals);
		Assert.False(Director.BlockControl);
	}

	[Fact]
	public void AScriptGoesOnAfterASceneChangeAndFindsTheNewScene() {
		// The build callback fires on every scene load, so each scene gets an object named after
		// it: Thing In Docks, then Thing In Store.
		Stage.Open("Docks", scene => Stage.Add("Thing In " + scene));
		bool found = false;
		Director.Enqueue(
			ScriptEvent.Do(() => SceneBridge.ChangeToScene("Store")),
			ScriptEvent.Do(() => found = GameObject.Find("Thing In Store") != null));
		// Settle runs frames until no script runs, so the second step can only have set found
		// after Store loaded.
		Host.Settle();
		Assert.True(found);
	}

	[Fact]
	public void ADialogueLogsItsLineAndTheSpeakerTalksForTwoSeconds() {
		Stage.Open("Street", scene => Host.Character<BehaviourFBIGuy>("FBI Guy", 60, -40, "Idle", "Talk"));
		GameObject guy = GameObject.Find("FBI Guy");
		Director.Enqueue(Dialogue2.ScriptPlay("Hello", guy));
		// At 0.1 seconds the line is logged as speaker name and text, and the talking sprite
		// shows. At 1.9 seconds control is still blocked; at 2.1 it is back, with the idle sprite.
		Stage.Run(0.1f);
		Assert.Equal(new[] { "FBI Guy: Hello" }, Stage.Log);
		Assert.StartsWith("Talk", Stage.Shown(guy));
		Stage.Run(1.8f);
		Assert.True(Director.BlockControl);
		Stage.Run(0.2f);
		Assert.False(Director.BlockControl);
		Assert.StartsWith("Idle", Stage.Shown(guy));
	}

	[Fact]
	public void SoundPlaysOnlyWhileSoundIsOn() {
		Stage.Open("Street", scene => { });
		Settings.Sound = false;
		// Stage.Log collects Unity log messages, so only the call made with sound on leaves an
		// entry.
		SoundPlayer.Play("Audio/quiet");
		Settings.Sound = true;
		SoundPlayer.Play("Audio/loud");
		Assert.Equal(new[] { "sound Audio/loud" }, Stage.Log);
	}

	[Fact]
	public void AFadeStepFinishesAtOnceAndTheCoverGetsThereASecondLater() {
		Stage.Open("Street", scene => { });
		bool next = false;
		// The fade step lets the next step run within 0.1 seconds while opacity climbs over about
		// a second. It is up to 0.2 at 0.1 s, 0.4 to 0.8 at 0.6 s and exactly 1 at 1.1 s.
		Director.Enqueue(ScreenFader.ScriptFadeOut(), ScriptEvent.Do(() => next = true));
		Stage.Run(0.1f);
		Assert.True(next);
		Assert.InRange(ScreenFader.Opacity, 0.01f, 0.2f);
		Stage.Run(0.5f);
		Assert.InRange(ScreenFader.Opacity, 0.4f, 0.8f);
		Stage.Run(0.5f);
		Assert.Equal(1, ScreenFader.Opacity);
		Director.Enqueue(ScreenFader.ScriptFadeIn());
		Stage.Run(1.1f);
		Assert.Equal(0, ScreenFader.Opacity);
	}

	[Fact]
	public void TheCameraKeepsFollowingAfterASnapAndKeepsStillInACutsceneUntilTheSceneChanges() {
		Stage.Open("Street", scene => { });
		Transform dropsy = Player.Dropsy.transform;
		// Follow alone puts the camera on Dropsy at once. With false it stays put, so after the
		// snap to x 300 it eases back toward Dropsy.
		CameraSystem.Follow(dropsy);
		Stage.Has(0, -60, CameraSystem.Position);
		CameraSystem.Follow(dropsy, false);
		CameraSystem.SnapTo(new Vector3(300, -60, 0));
		Stage.Has(300, -60, CameraSystem.Position);
		Stage.Run(1);
		Assert.InRange(CameraSystem.Position.x, 1, 299);
		// With ActiveInCutscene off, the camera stays at 300 through the one-second wait. It is
		// back on Dropsy by 3.5 seconds.
		CameraSystem.ActiveInCutscene = false;
		CameraSystem.SnapTo(new Vector3(300, -60, 0));
		Director.Enqueue(1);
		Stage.Run(0.5f);
		Stage.Has(300, -60, CameraSystem.Position);
		Stage.Run(3);
		Stage.Has(0, -60, CameraSystem.Position);
		// After the scene change, the same snap and wait no longer hold the camera still.
		SceneBridge.ChangeToScene("Park");
		Stage.Run(0.1f);
		CameraSystem.SnapTo(new Vector3(300, -60, 0));
		Director.Enqueue(1);
		Stage.Run(0.5f);
		Assert.InRange(CameraSystem.Position.x, 1, 299);
	}
}
