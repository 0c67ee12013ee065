/*
 * Plays each job through in a scene the test builds, and checks flags, inventory, achievements,
 * log lines, positions and what is shown. Items and clicks go through Stage.Click or
 * Clickable.Click. Time passes through Stage.Run, Host.Settle or Engine.Frame. Each frame lasts
 * 1/30 s, and destroys and scene loads run at the frame's end. The asserts expect Stage.Log to
 * hold the lines written through Debug.Log, the sound lines among them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// One test a job, each driven from Clickable.Click (or, for what acts by itself, from
/// Engine.Frame) in a scene the test builds.
/// </summary>
public class JobTests {
	[Fact]
	public void AlienDudeSellsTheCallForACoinAndTheRingsBringTheHug() {
		Stage.Open("Street", scene => {
			Host.Character<BehaviourAlienDude>("Alien Dude", 60, -40);
			Stage.Add("AlienDudeHugPoint", 40, -50);
		});
		// The coin is spent, so the inventory is expected to hold only the Alien Call afterwards.
		Inventory.Add("Gold Coin", false);
		Stage.Click("Alien Dude", "Gold Coin");
		Assert.Equal(new[] { "Alien Call" }, Inventory.Items);
		Assert.Contains("Alien Dude: Give Alien Call", Stage.Log);
		// The rings are expected to set the hug flag and to leave Dropsy at the hug point (40,
		// -50).
		Stage.Click("Alien Dude", "Rings");
		Assert.True(Flags.HuggedAlienDude);
		Stage.Has(40, -50, Player.Dropsy.transform.position);
	}

	[Fact]
	public void AncientForestAliensShowInTurn() {
		Stage.Open("Ancient Forest", scene => {
			Stage.Add("Alien 1");
			Stage.Add("Alien 2");
			Stage.Add("Alien 3");
			Stage.Add("Aliens").AddComponent<BehaviourAncientForestAliens>();
		});
		// Every 5 s exactly one alien's renderer is expected to be on, in the order 1, 2, 3. The
		// inner loop also checks that the other two are off.
		foreach (string shown in new[] { "Alien 1", "Alien 2", "Alien 3" }) {
			Stage.Run(5);
			foreach (string alien in new[] { "Alien 1", "Alien 2", "Alien 3" })
				Assert.Equal(alien == shown, GameObject.Find(alien).GetComponent<SpriteRenderer>().enabled);
		}
	}

	[Fact]
	public void BootleggerTradesTheNecklaceForARetroGame() {
		Stage.Open<BehaviourBootlegger>("Bootlegger");
		Inventory.Add("Pearl Necklace", false);
		// The necklace is expected to be swapped for exactly one item, Retro Game 1, and the
		// patronage flag set.
		Stage.Click("Bootlegger", "Pearl Necklace");
		Assert.Equal(new[] { "Retro Game 1" }, Inventory.Items);
		Assert.True(Flags.PatronizedBootlegger);
	}

	[Fact]
	public void CabinPictureIsTakenOnlyWhileTheShamanIsScared() {
		Stage.Open("Red Clay Island Cabin", scene => {
			Stage.Add<BehaviourCabinPicture>("Cabin Picture", 30, -20);
			Stage.Add<BehaviourRCVShaman>("Red Clay Shaman", -30, -40);
		});
		// While the shaman is not scared, a click leaves the picture in place and makes the shaman
		// say Go Away.
		Stage.Click("Cabin Picture", "Click");
		Assert.Contains("Red Clay Shaman: Go Away", Stage.Log);
		Assert.Empty(Inventory.Items);
		Flags.ShamanIsScared = true;
		Stage.Click("Cabin Picture", "Click");
		Assert.Equal(new[] { "Picture Half 1" }, Inventory.Items);
		// Find gives null for an object that is inactive or removed, so the taken picture is
		// expected to be gone from the scene.
		Assert.Null(GameObject.Find("Cabin Picture"));
	}

	[Fact]
	public void DrummerGetsTheGigAtNightInTheRecordStoreThenFixesTheBoat() {
		Stage.Open("Docks", scene => Host.Character<BehaviourDrummer>("Drummer", 60, -40));
		Inventory.Add("Business Card", false);
		// The card is expected to set the job flag, turn the clock to night and carry Dropsy into
		// the record store at (-15, -45).
		Stage.Click("Drummer", "Business Card");
		Assert.True(Flags.BandHasJob);
		Assert.Equal(TimeOfDay.Night, Clock.CurrentTime);
		Assert.Equal("City Record Store", RoomProperties.CurrentSceneName);
		Stage.Has(-15, -45, Player.Dropsy.transform.position);
		Stage.Run(1);
		Assert.Equal(0, ScreenFader.Opacity);
		CameraSystem.Follow(Player.Dropsy.transform);
		Transform drummer = GameObject.Find("Drummer").transform;
		drummer.GetComponent<Clickable>().Click("Click");
		int moves = 0;
		// Runs at most 900 frames, which is 30 s at 1/30 s each, until the drummer has moved and
		// control is no longer blocked. Each frame that moves the drummer must find the fader at
		// 0.9 or above, so both moves are expected to happen behind a nearly opaque fader.
		for (int frame = 0; frame < 900 && (moves == 0 || Director.BlockControl); frame++) {
			float x = drummer.position.x;
			Engine.Frame();
			if (drummer.position.x != x) {
				moves++;
				Assert.InRange(ScreenFader.Opacity, 0.9f, 1);
			}
		}
		Assert.Equal(2, moves);
		Stage.Run(1);
		Assert.Equal(0, ScreenFader.Opacity);
		Assert.True(Flags.DrummerFixedEngine);
		Assert.True(Flags.HuggedDrummer);
		// The drummer is expected to end at (309, -64). The camera, following Dropsy, is expected
		// to settle on his walk target (200, -71).
		Stage.Has(309, -64, drummer.position);
		Player.Dropsy.walker.WalkTo(200, -71, Directions.None);
		Host.Settle();
		Stage.Has(200, -71, CameraSystem.Position);
	}

	[Fact]
	public void FBIGuyHugged() {
		Stage.Open<BehaviourFBIGuy>("FBI Guy");
		Stage.Click("FBI Guy", "Hug");
		Assert.True(Flags.HuggedFBIGuy);
	}

	[Fact]
	public void FishiesGetFishTwoForTheLiveFish() {
		Stage.Open("Red Clay South", scene => {
			// Fish Two gets a single Talk animation, so the test can read what it shows.
			Stage.Add("Fish Two", 70, -40).AddComponent<AnimationController>().Animations = new[] { Host.Animation("Talk", 4) };
			Host.Character<BehaviourFishies>("Fishies", 60, -40);
		});
		Inventory.Add("Live Fish", false);
		GameObject.Find("Fishies").GetComponent<Clickable>().Click("Live Fish");
		// Runs at most 300 frames (10 s) until the Fishies say Like Clown. After 2 s more, Fish
		// Two is checked to be talking and shown.
		for (int frame = 0; frame < 300 && !Stage.Log.Contains("Fishies: Like Clown"); frame++)
			Engine.Frame();
		Stage.Run(2);
		Assert.StartsWith("Talk", Stage.Shown(GameObject.Find("Fish Two")));
		Assert.True(GameObject.Find("Fish Two").GetComponent<SpriteRenderer>().enabled);
		Host.Settle();
		Assert.True(Flags.HuggedFishies);
		// Fish Two is expected to stay shown after the hug, and the live fish to be spent.
		Assert.True(GameObject.Find("Fish Two").GetComponent<SpriteRenderer>().enabled);
		Assert.Empty(Inventory.Items);
	}

	[Fact]
	public void FishingWithTheRodGivesEachSceneItsCatchAndTheClownFish() {
		Stage.Open("Road West D", scene => Stage.Add<BehaviourFishingArea>("Fishing Spot", 40, -80));
		// Without the rod flag, a click only makes Dropsy shrug. The flag, not an inventory item,
		// gives Dropsy the rod.
		Stage.Click("Fishing Spot", "Click");
		Assert.Equal("Shrug 3", Stage.Shown(Player.Dropsy.gameObject));
		Assert.Empty(Inventory.Items);
		Flags.DropsyHasFishingRod = true;
		Stage.Click("Fishing Spot", "Fishing Rod");
		Assert.Equal(new[] { "Pearl Necklace" }, Inventory.Items);
		Assert.Empty(Achievements.Unlocked);
		// In Red Clay South the same spot is expected to give the live fish and unlock Clown Fish,
		// where Road West D gave the necklace and no achievement.
		SceneBridge.ChangeToScene("Red Clay South");
		Stage.Run(0.1f);
		Stage.Click("Fishing Spot", "Fishing Rod");
		Assert.Equal(new[] { "Pearl Necklace", "Live Fish" }, Inventory.Items);
		Assert.Contains("Clown Fish", Achievements.Unlocked);
	}

	[Fact]
	public void GateKeeperSwallowsDropsyWhoWakesInTheSleepScenesBed() {
		// The sleep scene is set before the scene opens. The builder makes only a bed for Big Top,
		// and the keeper with its mouth, tongue and front layer for the Gate.
		Strings.SleepScene = "Big Top";
		Stage.Open("Gate", scene => {
			if (scene == "Big Top") {
				Stage.Add("Bed", -40, -30).AddComponent<Bed>();
				return;
			}
			GameObject keeper = Stage.Add("Gate Keeper", 200, -20);
			keeper.AddComponent<BehaviourGateKeeper>();
			Stage.Add("Gate Keeper Mouth", 200, -20, keeper).AddComponent<AnimationController>().Animations = new[] {
				Host.Animation("Awaken", 3), Host.Animation("Open", 3), Host.Animation("Swallow", 10) };
			Stage.Add("Gate Keeper Tongue", 200, -20, keeper).AddComponent<AnimationController>().Animations = new[] { Host.Animation("Tongue", 3) };
			Stage.Add("FrontLayer", 200, -20, keeper);
		});
		Player.Dropsy.walker.WalkTo(150, -60, Directions.None);
		Host.Settle();
		// This is the form AudioSource.PlayOneShot logs: "sound " and the clip's name, which
		// Resources.Load sets to the path it was given.
		Assert.Contains("sound Audio/Sounds/new sounds/finalsounds-gatekeeper-gulp", Stage.Log);
		Assert.Equal("Big Top", RoomProperties.CurrentSceneName);
		// Dropsy is expected to wake on the bed's spot in Big Top with full tint alpha, and the
		// fader to clear within a second.
		Stage.Has(-40, -30, Player.Dropsy.transform.position);
		Assert.Equal(1, Player.Dropsy.GetComponent<AnimationController>().Tint.a);
		Stage.Run(1);
		Assert.Equal(0, ScreenFader.Opacity);
	}

	[Fact]
	public void GeneratorTurnsOnInTheFirstVisitsCutsceneAndAClickTurnsItOff() {
		Stage.Open("Red Clay Generator", scene => {
			Host.Character<BehaviourRCVShaman>("Fiddling Shaman", -150, -48);
			Stage.Add("Lit Cabin", -80, 0);
			Stage.Add<BehaviourGenerator>("Generator", 40, -40).gameObject.AddComponent<AudioSource>();
			GameObject.Find("Generator").AddComponent<AnimationController>();
		});
		// Settling runs the first visit's cutscene: the generator comes on, the fiddling shaman is
		// removed and the lit cabin is shown.
		Host.Settle();
		Assert.True(Flags.GeneratorIsOn);
		Assert.Null(GameObject.Find("Fiddling Shaman"));
		Assert.True(GameObject.Find("Lit Cabin").GetComponent<SpriteRenderer>().enabled);
		// A click is expected to turn the generator off and to disable its AudioSource.
		Stage.Click("Generator", "Click");
		Assert.False(Flags.GeneratorIsOn);
		Assert.False(GameObject.Find("Generator").GetComponent<AudioSource>().enabled);
	}

	[Fact]
	public void HipsterHugsForTheRareAlbum() {
		Stage.Open<BehaviourHipster>("Hipster");
		Inventory.Add("Rare Album", false);
		Stage.Click("Hipster", "Rare Album");
		Assert.True(Flags.HipsterHasRareAlbum);
		Assert.True(Flags.HuggedHipster);
		Assert.Empty(Inventory.Items);
	}

	[Fact]
	public void HomelessLadyRunsToTheMouseHoleThenTheSandwichFreesTheBed() {
		GameObject bed = null, blocker = null;
		Stage.Open("Shelter", scene => {
			Host.Character<BehaviourHomelessLady>("Homeless Lady", 0, -75);
			Stage.Add("MouseHole", -130, -75);
			bed = Stage.Add("Bed", -56, -32);
			blocker = Stage.Add("Bed Blocker", -56, -32);
		});
		// On opening, the lady is expected to run to (-125, -75), 5 right of the mouse hole, and
		// to say she is hungry.
		Host.Settle();
		Stage.Has(-125, -75, Stage.At("Homeless Lady"));
		Assert.Contains("Homeless Lady: Hungry", Stage.Log);
		Inventory.Add("Sandwich", false);
		// Within 0.1 s of the sandwich she is expected at the bed's spot, with the bed active and
		// its blocker inactive.
		Stage.Click("Homeless Lady", "Sandwich");
		Stage.Run(0.1f);
		Assert.True(Flags.HomelessLadyHasEaten);
		Stage.Has(-56, -32, Stage.At("Homeless Lady"));
		Assert.True(bed.activeSelf);
		Assert.False(blocker.activeSelf);
	}

	[Fact]
	public void HomelessLadyIsGoneAfterThePreacherChangesAndScenesStillChange() {
		Stage.Open("Shelter", scene => {
			// The flag is set inside the builder, before the lady is made, so she is expected to
			// be absent from the start.
			Flags.PreacherHasChanged = true;
			Host.Character<BehaviourHomelessLady>("Homeless Lady", 0, -75);
			Stage.Add("MouseHole", -130, -75);
			Stage.Add("Bed", -56, -32);
			Stage.Add("Bed Blocker", -56, -32);
		});
		Assert.Null(GameObject.Find("Homeless Lady"));
		SceneBridge.ChangeToScene("Street");
		// A single frame is expected to complete the change, since the engine runs a pending scene
		// load at the end of Engine.Frame.
		Engine.Frame();
		Assert.Equal("Street", RoomProperties.CurrentSceneName);
	}

	[Fact]
	public void LockRollerStepsItsDigitAndWrapsFiveToZero() {
		// The stored 9 is expected to read as 0 once the scene opens. The six clicks then expect
		// 1, 2, 3, 4, 5 and 0 (6 % 6), so the digit wraps after 5.
		GameState.SetNumber("Roller", 9);
		Stage.Open("Lock", scene => Stage.Add<BehaviourLockRoller>("Roller"));
		Assert.Equal(0, GameState.GetNumber("Roller"));
		for (int click = 1; click <= 6; click++) {
			Stage.Click("Roller", "Click");
			Assert.Equal(click % 6, GameState.GetNumber("Roller"));
		}
		Assert.Equal("Graphics/City/Closeups/combonumbers1", Stage.Shown(GameObject.Find("Roller")));
	}

	[Fact]
	public void MomsGraveSendsDropsyBackForTheMissingItemAndBothUnlockHappyBirthday() {
		Stage.Open("Graveyard", scene => {
			Stage.Add("Grave Closeup");
			Stage.Add<BehaviourMomsGrave>("Moms Grave", -250, -50);
		});
		Inventory.Add("Birthday Drawing", false);
		Inventory.Add("Dirty Sock", false);
		Stage.Click("Moms Grave", "Birthday Drawing");
		// Giving the drawing alone is expected to open the grave closeup.
		Assert.Equal(GameObject.Find("Grave Closeup").transform, CloseupWindow.Shown);
		Player.Dropsy.walker.WalkTo(-100, -50, Directions.None);
		Host.Settle();
		// Walking toward x -100 is expected to stop at -165 (within 0.01), with Eughh reminding
		// Dropsy to place the sock too. The achievement waits for the sock.
		Assert.Equal(-165, Player.Dropsy.transform.position.x, 0.01);
		Assert.Contains("Eughh: Place Sock Too", Stage.Log);
		Assert.Empty(Achievements.Unlocked);
		Stage.Click("Moms Grave", "Dirty Sock");
		Assert.Contains("Happy Birthday", Achievements.Unlocked);
	}

	[Fact]
	public void NightclubBeggarLeavesForGoodForACoin() {
		Stage.Open("Nightclub", scene => {
			Host.Character<BehaviourNightclubBeggar>("Beggar", 60, -40).GetComponent<BehaviourNightclubBeggar>().WalkoffPoint =
				Stage.Add("Walkoff", 160, -40).transform;
		});
		Inventory.Add("Coin", false);
		Stage.Click("Beggar", "Coin");
		Assert.Contains("Beggar: Beggar Thank You", Stage.Log);
		// The beggar is expected to be gone right after the coin. He is still gone when Nightclub
		// reloads, although the builder makes him again.
		Assert.Null(GameObject.Find("Beggar"));
		SceneBridge.ChangeToScene("Nightclub");
		Stage.Run(0.1f);
		Assert.Null(GameObject.Find("Beggar"));
	}

	[Fact]
	public void PetGraveIsDugAndBirdysMomBuriedThenBirdyComes() {
		Stage.Open("Pet Cemetery", scene => {
			Stage.Add("Grave Open");
			Stage.Add("Grave Mom");
			Stage.Add("Grave Filled");
			Stage.Add<BehaviourPetGrave>("Pet Grave", 100, -50);
			Host.Character<Player>("Birdy", 250, -30);
		});
		// Digging with Eughh is expected to leave Eughh at (108, -42), 8 right of and 8 above the
		// grave at (100, -50).
		Stage.Click("Pet Grave", "Eughh");
		Assert.True(Flags.DugPetGrave);
		Stage.Has(108, -42, Player.Eughh.transform.position);
		Inventory.Add("Birdy's Mom", false);
		Stage.Click("Pet Grave", "Birdy's Mom");
		Assert.True(Flags.BirdysMomIsBuried);
		Assert.True(GameObject.Find("Grave Filled").GetComponent<SpriteRenderer>().enabled);
		Assert.Contains("Birdy: Like Dropsy", Stage.Log);
		// Birdy, made at (250, -30), is expected to come to the grave's spot (100, -50) after the
		// burial.
		Stage.Has(100, -50, Stage.At("Birdy"));
	}

	/// <summary>
	/// Builds the playground shared by the next two tests: the flowers with dead and alive sprite
	/// children, the girl and her hug point.
	/// </summary>
	static void Playground() {
		Stage.Open("Playground", scene => {
			GameObject flowers = Stage.Add<BehaviourPlaygroundFlowers>("Flowers", 80, -60).gameObject;
			Stage.Add("Sprite-Dead", 80, -60, flowers);
			Stage.Add("Sprite-Alive", 80, -60, flowers);
			Host.Character<BehaviourPlaygroundGirl>("Flower Girl", 120, -40);
			Stage.Add("FlowerGirlHugPoint", 100, -45);
		});
	}

	[Fact]
	public void PlaygroundFlowersAreDugAtNightAndPlantedButByDayTheGirlCries() {
		Playground();
		// By day, digging with Eughh makes the girl yell and leaves the flower undug. After the
		// clock skips to night, the same use digs it.
		Stage.Click("Flowers", "Eughh");
		Assert.Contains("Flower Girl: Yell About Digging Up Flower", Stage.Log);
		Assert.False(Flags.FlowerHasBeenDug);
		Clock.SkipForwardTo(TimeOfDay.Night);
		Stage.Click("Flowers", "Eughh");
		Assert.True(Flags.FlowerHasBeenDug);
		Inventory.Add("Flower with Soil", false);
		Stage.Click("Flowers", "Flower with Soil");
		Assert.True(Flags.FlowerHasBeenPlanted);
		Assert.Empty(Inventory.Items);
		Assert.True(GameObject.Find("Sprite-Alive").GetComponent<SpriteRenderer>().enabled);
		// Once the flower is planted, the alive sprite is expected to be shown and the flowers'
		// clickable to be disabled.
		Assert.True(GameObject.Find("Flowers").GetComponent<Clickable>().Disabled);
	}

	[Fact]
	public void PlaygroundGirlTalksOfTheFlowerAndHugsOnceItIsPlanted() {
		Playground();
		Stage.Click("Flower Girl", "Eughh");
		Assert.Equal(new[] { "Flower Girl: Dead Flower" }, Stage.Log);
		// The log is cleared so the next assert sees only the lines of the three clicks, one for
		// each flower state: dead, dug and planted.
		Stage.Log.Clear();
		Stage.Click("Flower Girl", "Click");
		Flags.FlowerHasBeenDug = true;
		Stage.Click("Flower Girl", "Click");
		Flags.FlowerHasBeenPlanted = true;
		Stage.Click("Flower Girl", "Click");
		Assert.Equal(new[] { "Flower Girl: Dead Flower", "Flower Girl: Where Is My Flower?", "Flower Girl: Happy About Miracle Flower" }, Stage.Log);
		Stage.Click("Flower Girl", "Hug");
		Assert.True(Flags.HuggedFlowerGirl);
		Stage.Has(100, -45, Player.Dropsy.transform.position);
	}

	[Fact]
	public void PriestessRepairsTheTomeWithTheSixPages() {
		Stage.Open<BehaviourPriestess>("Priestess");
		// Each page is added and given in turn. The first five are expected to be thanked, and the
		// sixth to repair the tome as the last log line.
		for (int page = 1; page <= 6; page++) {
			Inventory.Add("Tome Page " + page, false);
			Stage.Click("Priestess", "Tome Page " + page);
		}
		Assert.True(Flags.TomeHasBeenRepaired);
		Assert.Equal("Priestess: Repaired Tome", Stage.Log[Stage.Log.Count - 1]);
		Assert.Equal(5, Stage.Log.FindAll(line => line == "Priestess: Thank You").Count);
		Assert.Empty(Inventory.Items);
	}

	[Fact]
	public void RCVGuardHaltsDropsyTooCloseAndTheAmuletLetsHimIn() {
		Stage.Open("Red Clay Village", scene => {
			Host.Character<BehaviourRCVGuard>("Guard", -200, -40).GetComponent<Clickable>().WalkToPoint =
				Stage.Add("RCGuardWalkToPoint", -140, -40).transform;
		});
		// Walking toward x -180 is expected to be halted short of -150, with the guard's warning
		// in the log.
		Player.Dropsy.walker.WalkTo(-180, -60, Directions.None);
		Host.Settle();
		Assert.Contains("Guard: You Shall Not Pass", Stage.Log);
		Assert.True(Player.Dropsy.transform.position.x > -150);
		Stage.Click("Guard", "Thor Amulet");
		Assert.True(Flags.DropsyCanEnterRCV);
		Assert.Contains("Day Walker", Achievements.Unlocked);
		// After the amulet, the guard is expected to move to (-172, -34) and Day Walker to unlock.
		Stage.Has(-172, -34, Stage.At("Guard"));
	}

	[Fact]
	public void StoopGirlOneHugsForTheFlower() {
		Stage.Open<BehaviourStoopGirlOne>("Stoop Girl");
		Inventory.Add("Flower", false);
		Stage.Click("Stoop Girl", "Flower");
		Assert.True(Flags.HuggedStoopGirl1);
		Assert.Empty(Inventory.Items);
	}

	[Fact]
	public void StoopGirlInTheRecordStoreAsksForTheSignatureAndHugsForIt() {
		Stage.Open("City Record Store", scene => {
			Host.Character<BehaviourStoopGirlRecordStore>("Stoop Girl", 60, -40);
			Stage.Add("StoopGirl2HugPoint", 45, -45);
		});
		Stage.Click("Stoop Girl", "Click");
		Assert.Equal(new[] { "Signature Tape" }, Inventory.Items);
		// The entry is overwritten in place rather than signed in play, and the signed tape is
		// then given.
		Inventory.Items[0] = "Signature Tape Signed";
		Stage.Click("Stoop Girl", "Signature Tape Signed");
		Assert.True(Flags.HuggedStoopGirl2);
		Assert.Empty(Inventory.Items);
		Stage.Has(45, -45, Player.Dropsy.transform.position);
	}

	[Fact]
	public void StoopGirlTwoHugsForTheSignedTape() {
		Stage.Open<BehaviourStoopGirlTwo>("Stoop Girl");
		Inventory.Add("Signature Tape Signed", false);
		Stage.Click("Stoop Girl", "Signature Tape Signed");
		Assert.True(Flags.StoopGirlHasSignature);
		Assert.True(Flags.HuggedStoopGirl2);
	}

	[Fact]
	public void VolunteerHugged() {
		Stage.Open<BehaviourVolunteerHappy>("Volunteer");
		Stage.Click("Volunteer", "Hug");
		Assert.True(Flags.HuggedVolunteer);
	}

	[Fact]
	public void YellingSoundsOnlyWhileTheBirdmanArgues() {
		AudioSource yell = null;
		Stage.Open("Park", scene => {
			yell = Stage.Add("Yell").AddComponent<AudioSource>();
			// The behaviour gets the AudioSource through its source field. Its enabled state is
			// expected to follow the two Birdman flags: off, then on while he is gone to argue,
			// then off once he has argued.
			yell.gameObject.AddComponent<BehaviourYellProximity>().source = yell;
		});
		Stage.Run(0.2f);
		Assert.False(yell.enabled);
		Flags.BirdmanGoneToArgue = true;
		Stage.Run(0.1f);
		Assert.True(yell.enabled);
		Flags.BirdmanArgued = true;
		Stage.Run(0.1f);
		Assert.False(yell.enabled);
	}

	[Fact]
	public void DadHugged() {
		Stage.Open<EndingDad>("Dad");
		Stage.Click("Dad", "Hug");
		Assert.True(Flags.HuggedDad);
	}

	[Fact]
	public void EndingGuardTalks() {
		Stage.Open<EndingGuard>("Guard");
		Stage.Click("Guard", "Click");
		// A single click is expected to log only the King Dropsy line.
		Assert.Equal(new[] { "Guard: King Dropsy" }, Stage.Log);
	}
}
