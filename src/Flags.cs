/*
 * Stores every story flag in one dictionary that can be reached two ways: each property's getter
 * and setter call Read and Write, which pass the property's own name to Get and Set, and those
 * strip the spaces from a name before looking it up. A flag with no property, such as the fishing
 * flags Achievements asks for, still works through Get and Set by its string. This class never
 * removes an entry, so setting a flag false leaves an entry holding false, and Host keeps only the
 * true ones when it prints.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

/// <summary>
/// The story's flags, false until set. A name with spaces is the same flag as the property of the
/// same words: Set("Tome Page 3 Placed", true) makes TomePage3Placed true.
/// </summary>
public static class Flags {
	/// <summary>
	/// Each flag set so far, keyed by its name without spaces.
	/// </summary>
	public static readonly Dictionary<string, bool> Values = new Dictionary<string, bool>();

	/// <summary>
	/// Every property has this same body: CallerMemberName fills the name parameter of Read and
	/// Write with the property's name. A new flag needs only one more line of this form, and
	/// renaming a property changes its key, so any string that callers pass to Get or Set for it
	/// must change with it.
	/// </summary>
	public static bool BandHasJob { get { return Read(); } set { Write(value); } }
	public static bool BirdmanArgued { get { return Read(); } set { Write(value); } }
	public static bool BirdmanGoneToArgue { get { return Read(); } set { Write(value); } }
	public static bool BirdysMomIsBuried { get { return Read(); } set { Write(value); } }
	public static bool BirdysMomSetInGrave { get { return Read(); } set { Write(value); } }
	public static bool BoughtAlienCall { get { return Read(); } set { Write(value); } }
	public static bool DropsyCanEnterRCV { get { return Read(); } set { Write(value); } }
	public static bool DropsyCheckedEngine { get { return Read(); } set { Write(value); } }
	public static bool DropsyHasFishingRod { get { return Read(); } set { Write(value); } }
	public static bool DropsyHasGivenRings { get { return Read(); } set { Write(value); } }
	public static bool DropsyHasLiveFish { get { return Read(); } set { Write(value); } }
	public static bool DropsyHasNecklace { get { return Read(); } set { Write(value); } }
	public static bool DropsyHasPictureHalf1 { get { return Read(); } set { Write(value); } }
	public static bool DropsyHasPlacedDrawing { get { return Read(); } set { Write(value); } }
	public static bool DropsyHasPlacedSock { get { return Read(); } set { Write(value); } }
	public static bool DropsyTalkedToDrummer { get { return Read(); } set { Write(value); } }
	public static bool DrummerFixedEngine { get { return Read(); } set { Write(value); } }
	public static bool DugPetGrave { get { return Read(); } set { Write(value); } }
	public static bool FlowerGirlShownFlowers { get { return Read(); } set { Write(value); } }
	public static bool FlowerHasBeenDug { get { return Read(); } set { Write(value); } }
	public static bool FlowerHasBeenPlanted { get { return Read(); } set { Write(value); } }
	public static bool GaveStoopGirlFlower { get { return Read(); } set { Write(value); } }
	public static bool GeneratorIsOn { get { return Read(); } set { Write(value); } }
	public static bool HasSeenGenerator { get { return Read(); } set { Write(value); } }
	public static bool HipsterHasRareAlbum { get { return Read(); } set { Write(value); } }
	public static bool HomelessLadyHasEaten { get { return Read(); } set { Write(value); } }
	public static bool HuggedAlienDude { get { return Read(); } set { Write(value); } }
	public static bool HuggedBootlegger { get { return Read(); } set { Write(value); } }
	public static bool HuggedDad { get { return Read(); } set { Write(value); } }
	public static bool HuggedDrummer { get { return Read(); } set { Write(value); } }
	public static bool HuggedFBIGuy { get { return Read(); } set { Write(value); } }
	public static bool HuggedFishies { get { return Read(); } set { Write(value); } }
	public static bool HuggedFlowerGirl { get { return Read(); } set { Write(value); } }
	public static bool HuggedGrave { get { return Read(); } set { Write(value); } }
	public static bool HuggedHipster { get { return Read(); } set { Write(value); } }
	public static bool HuggedHomelessLady { get { return Read(); } set { Write(value); } }
	public static bool HuggedPriestess { get { return Read(); } set { Write(value); } }
	public static bool HuggedRCVGuard { get { return Read(); } set { Write(value); } }
	public static bool HuggedStoopGirl1 { get { return Read(); } set { Write(value); } }
	public static bool HuggedStoopGirl2 { get { return Read(); } set { Write(value); } }
	public static bool HuggedVolunteer { get { return Read(); } set { Write(value); } }
	public static bool MouseHasStolenSandwich { get { return Read(); } set { Write(value); } }
	public static bool NightclubBeggarWasGivenCoin { get { return Read(); } set { Write(value); } }
	public static bool PatronizedBootlegger { get { return Read(); } set { Write(value); } }
	public static bool PreacherHasChanged { get { return Read(); } set { Write(value); } }
	public static bool ShamanIsScared { get { return Read(); } set { Write(value); } }
	public static bool StoopGirlAskedForSignature { get { return Read(); } set { Write(value); } }
	public static bool StoopGirlHasSignature { get { return Read(); } set { Write(value); } }
	public static bool TomeHasBeenRepaired { get { return Read(); } set { Write(value); } }
	public static bool TomeOnSpread1 { get { return Read(); } set { Write(value); } }
	public static bool TomeOnSpread2 { get { return Read(); } set { Write(value); } }
	public static bool TomeOnSpread3 { get { return Read(); } set { Write(value); } }
	public static bool TomePage1Placed { get { return Read(); } set { Write(value); } }
	public static bool TomePage2Placed { get { return Read(); } set { Write(value); } }
	public static bool TomePage3Placed { get { return Read(); } set { Write(value); } }
	public static bool TomePage4Placed { get { return Read(); } set { Write(value); } }
	public static bool TomePage5Placed { get { return Read(); } set { Write(value); } }
	public static bool TomePage6Placed { get { return Read(); } set { Write(value); } }

	/// <summary>
	/// Only ordinary spaces are stripped, and case is kept, so Set("tome page 3 placed", true)
	/// writes the key tomepage3placed, which TomePage3Placed never reads. A later Set of the same
	/// key overwrites the earlier value, and a null name throws before anything is stored.
	/// </summary>
	public static void Set(string name, bool value) {
		Values[name.Replace(" ", "")] = value;
	}

	/// <summary>
	/// TryGetValue leaves value false when the key is absent, so an unknown or never-set name reads
	/// as false instead of throwing. For example, Get("Hugged Dad") before any write strips to
	/// HuggedDad, finds nothing and returns false.
	/// </summary>
	public static bool Get(string name) {
		bool value;
		Values.TryGetValue(name.Replace(" ", ""), out value);
		return value;
	}

	/// <summary>
	/// Called only from property getters with no argument, so property is the getter's property
	/// name, which already has no spaces.
	/// </summary>
	private static bool Read([CallerMemberName] string property = null) {
		return Get(property);
	}

	/// <summary>
	/// value comes first because the optional caller-name parameter must come last, so a setter's
	/// call Write(value) keys the flag by that setter's property name.
	/// </summary>
	private static void Write(bool value, [CallerMemberName] string property = null) {
		Set(property, value);
	}
}
