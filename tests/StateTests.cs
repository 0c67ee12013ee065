/*
 * Checks game state: Flags read and written both through properties and through Set with the
 * property's words as a string. It also covers scene bookkeeping and skipping the generator
 * cutscene when returning from the cabin, and achievements that unlock only once their conditions
 * hold. Each test starts from Stage.Open, which clears flags, inventory and achievements.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StateTests {
	[Fact]
	public void AFlagSetByNameIsThePropertyOfTheSameWordsAndStateStartsUnset() {
		Stage.Open("Street", scene => { });
		Assert.False(Flags.TomePage3Placed);
		// A number that was never set reads as 0.
		Assert.Equal(0, GameState.GetNumber("Never Set"));
		Flags.Set("Tome Page 3 Placed", true);
		Assert.True(Flags.TomePage3Placed);
		Flags.HuggedDad = true;
		// Set by name overrides a value written through the property, so the property then reads
		// false.
		Flags.Set("Hugged Dad", false);
		Assert.False(Flags.HuggedDad);
	}

	[Fact]
	public void ReturningFromTheCabinKeepsItAsPreviousAndSkipsTheGeneratorCutscene() {
		Stage.Open("Red Clay Island Cabin", scene => {
			if (scene == "Red Clay Generator") {
				Host.Character<BehaviourRCVShaman>("Fiddling Shaman", -150, -48);
				Stage.Add("Lit Cabin");
				GameObject generator = Stage.Add<BehaviourGenerator>("Generator").gameObject;
				generator.AddComponent<AudioSource>();
				generator.AddComponent<AnimationController>();
			}
		});
		// The current scene name changes only after a frame has run the load, which
		// Stage.Run(0.1f) supplies.
		SceneBridge.ChangeToScene("Red Clay Generator");
		Assert.Equal("Red Clay Island Cabin", RoomProperties.CurrentSceneName);
		Stage.Run(0.1f);
		Assert.Equal("Red Clay Generator", RoomProperties.CurrentSceneName);
		Assert.Equal("Red Clay Island Cabin", RoomProperties.PreviousSceneName);
		// Coming from the cabin, the shaman that build adds is not found, no script holds control
		// and the generator stays off.
		Assert.Null(GameObject.Find("Fiddling Shaman"));
		Assert.False(Director.BlockControl);
		Assert.False(Flags.GeneratorIsOn);
	}

	[Fact]
	public void AchievementsUnlockOnlyWhenTheirConditionHolds() {
		Stage.Open("Street", scene => { });
		Flags.Set("Fished Road West D", true);
		Flags.DropsyHasPlacedSock = true;
		Achievements.CheckClownFish();
		Achievements.CheckHappyBirthday();
		Achievements.CheckDayWalker();
		// These three flags alone meet none of the three conditions.
		Assert.Empty(Achievements.Unlocked);
		Flags.Set("Fished Red Clay South", true);
		Flags.DropsyHasPlacedDrawing = true;
		Flags.HuggedRCVGuard = true;
		Achievements.CheckClownFish();
		Achievements.CheckHappyBirthday();
		Achievements.CheckDayWalker();
		// Sorting makes the comparison ignore the order of unlocking.
		Assert.Equal(new[] { "Clown Fish", "Day Walker", "Happy Birthday" }, Achievements.Unlocked.OrderBy(name => name));
	}
}
