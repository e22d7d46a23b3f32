/*
 * Keeps the player's saved progress in one scene singleton: five achievement levels, five
 * purchasable upgrades, three option settings, point and distance records, and two GameJolt
 * strings. Awake builds each one as a RangedInt or Referable wrapper. Start then loads the stored
 * PlayerPrefs into them, applies the build-number migration, and registers the same objects with
 * DataSharepoint under string keys, so other scripts see later changes. The enum-based getters,
 * increments and cycles each switch to the matching container, and upgrade purchases spend from
 * AccumulatedPointsInThisApp. SavePlayerPrefs writes everything back, and InitializePlayerPrefs
 * resets to defaults and saves at once.
 */
using UnityEngine;

public class AchievementManager : MonoBehaviour {
	
	/// <summary>
	/// Assigned in Awake with no duplicate check, so a second instance would replace the first.
	/// </summary>
	public static AchievementManager Instance = null;

	//NOTE: their points aren't tied to any values, other than having any points 1 or above would remove the associated button and indicator's "Locked" property
	public enum Achievement{
		InterstateHauler,
		LoneRoadSurvivor,
		GetawayDriver,
		TrickedOutRider,
		KingOfTheRoad
	};

	/// <summary>
	/// Each value selects one upgrade container; CarColors tops out at 3, DisableAds at 1 and the
	/// rest at 4, as set in CreateUpgrades.
	/// </summary>
	public enum Upgrade{
		PointValueUp,
		ExtraLives,
		ComboBoost,
		CarColors,
		DisableAds
	};

	/// <summary>
	/// EnableAds reads and cycles the optionDisableAds container, which is stored under the
	/// OptionEnableAds pref name.
	/// </summary>
	public enum Option{
		EnableSounds,
		CarColor,
		EnableAds
	};

	//achievement containers
	private RangedInt achievementInterstateHauler;
	private RangedInt achievementLoneRoadSurvivor;
	private RangedInt achievementGetawayDriver;
	private RangedInt achievementTrickedOutRider;
	private RangedInt achievementKingOfTheRoad;
	/// <summary>
	/// Achievements start at 0 and Increment stops at 4, so each achievement has four steps above
	/// its starting level.
	/// </summary>
	private readonly int achievementMinLevel = 0;
	private readonly int achievementMaxLevel = 4;
	//Note: change Data value migration code when adding/changing datakeys
	private string achievementInterstateHaulerDataKey = "achievementInterstateHauler";
	private string achievementLoneRoadSurvivorDataKey = "achievementLoneRoadSurvivor";
	private string achievementGetawayDriverDataKey = "achievementGetawayDriver";
	private string achievementTrickedOutRiderDataKey = "achievementTrickedOutRider";
	private string achievementKingOfTheRoadDataKey = "achievementKingOfTheRoad";

	//upgrade containers
	private RangedInt upgradePointValueUp;
	private RangedInt upgradeExtraLives;
	private RangedInt upgradeComboBoost;
	private RangedInt upgradeCarColors;
	private RangedInt upgradeDisableAds;
	/// <summary>
	/// These are DataSharepoint keys, distinct from the PrefName strings (such as Upgrade00) under
	/// which the same containers are stored in PlayerPrefs.
	/// </summary>
	private string upgradePointValueUpButtonDataKey = "upgradePointValueUp";
	private string upgradeExtraLivesButtonDataKey = "upgradeExtraLives";
	private string upgradeComboBoostButtonDataKey = "upgradeComboBoost";
	private string upgradeCarColorsButtonDataKey = "upgradeCarColors";
	private string upgradeDisableAdsButtonDataKey = "upgradeDisableAds";
	//upgrade values
	public int[] UpgradeExtraLivesValues = {0,3,4,5,7};
	//upgrade pricings
	public int[] upgradePointValueUpCosts = {0,10000,100000,1000000,0};
	/// <summary>
	/// Each cost array is indexed by the upgrade's current level: at level 1 the next purchase
	/// costs element 1, for example 10000 points for PointValueUp. The last element is never
	/// charged because IsMax stops the purchase first. DisableAds starts at level 0, so its only
	/// price is element 0.
	/// </summary>
	public int[] upgradeExtraLivesCosts = {0,3000,80000,800000,0};
	public int[] upgradeComboBoostCosts = {0,5000,50000,300000,0};
	public int[] upgradeCarColorsCosts = {0,400000,800000,0};
	public int[] upgradeDisableAdsCosts = {100000000,0};

	//option containers
	private RangedInt optionSounds;
	private RangedInt optionCarColors;
	private RangedInt optionDisableAds;
	private string optionSoundsDataKey = "optionSounds";
	private string optionCarColorsDataKey = "optionCarColors";
	private string optionDisableAdsDataKey = "optionDisableAds";

	/// <summary>
	/// The spendable point balance: AddToAccumulatedPointsInThisApp raises it, IncrementUpgrade
	/// deducts from it, and it is saved and shared under two different key strings.
	/// </summary>
	public ReferableInt AccumulatedPointsInThisApp = new ReferableInt();
	private string prefNameForAccumulatedPointsInThisApp = "AccumulatedPoints";
	private string accumulatedPointsInThisAppDataKey = "accumulatedPointsInThisApp";
	
	//these 2 are locked to zero when the PlayerPrefSetup menu button is pressed (reset button)
	public ReferableInt HighestAccumulatedPointsInOneGame = new ReferableInt();
	private string prefNameForHighestAccumulatedPointsInOneGame = "HighestAccumulatedPointsInOneGame";
	private string sharepointKeyForHighestAccumulatedPointsInOneGame = "highestAccumulatedPointsInOneGame"; 
	
	public ReferableFloat FarthestDistanceAchievedInOneLife = new ReferableFloat();
	private string prefNameForFarthestDistanceAchievedInOneLife = "FarthestDistanceAchievedInOneLife";
	private string sharepointKeyForFarthestDistanceAchievedInOneLife = "farthestDistanceAchievedInOneLife"; 

	//player pref names
	private string prefNameForTutorialCompleted = "TutorialCompleted"; //yes, player can skip, doesn't have to be completed
	private string prefNameForBuildNumber = "BuildNumber";
	
	//public variables
	[HideInInspector] public int TutorialCompleted = 0;
	/// <summary>
	/// Read from PlayerPrefs by LoadPlayerPrefs and compared by DataMigration; a reset sets it to
	/// the running build's number.
	/// </summary>
	[HideInInspector] public float BuildNumberRetrievedFromPlayerPref = 0;
	
	//GameJolt Variables
	private string prefNameForGJUsername = "GJUsername";
	/// <summary>
	/// Placeholder values; LoadPlayerPrefs puts them back whenever the stored string is empty.
	/// </summary>
	private ReferableString GJUsername = new ReferableString("username");
	private string prefNameForGJToken = "GJToken";
	private ReferableString GJToken = new ReferableString("token"); 

	// Use this for initialization
	void Awake () {
		//singleton from this point
		Instance = this;

		// The containers must exist before Start's LoadPlayerPrefs calls Set on them, and Unity
		// runs Awake before Start.
		CreateAchievements();
		CreateUpgrades();
		CreateOptions();
	}

	void Start() {
		LoadPlayerPrefs();

		// Must follow LoadPlayerPrefs, because it compares the build number that was just loaded.
		DataMigration();

		// Registers the very objects that were just loaded, so DataSharepoint readers see these
		// values and any later in-place changes.
		InitSharepoint();
	}

	/// <summary>
	/// The default branch is reached only by an int cast to the enum; it logs and returns 0.
	/// </summary>
	public int GetAchievementLevel(Achievement item) {
		switch (item){
		case Achievement.InterstateHauler:
			return achievementInterstateHauler.CurrentLevel;
		case Achievement.LoneRoadSurvivor:
			return achievementLoneRoadSurvivor.CurrentLevel;
		case Achievement.GetawayDriver:
			return achievementGetawayDriver.CurrentLevel;
		case Achievement.TrickedOutRider:
			return achievementTrickedOutRider.CurrentLevel;
		case Achievement.KingOfTheRoad:
			return achievementKingOfTheRoad.CurrentLevel;
		default:
			Debug.Log("GetAchievementLevel() failed. no item selected.");
			return 0;
		}
	}
	
	/// <summary>
	/// Returns false once the achievement is at 4; the new level stays in memory until
	/// SavePlayerPrefs runs.
	/// </summary>
	public bool IncrementAchievement(Achievement item) {
		switch (item){
		case Achievement.InterstateHauler:
			return achievementInterstateHauler.Increment();
		case Achievement.LoneRoadSurvivor:
			return achievementLoneRoadSurvivor.Increment();
		case Achievement.GetawayDriver:
			return achievementGetawayDriver.Increment();
		case Achievement.TrickedOutRider:
			return achievementTrickedOutRider.Increment();
		case Achievement.KingOfTheRoad:
			return achievementKingOfTheRoad.Increment();
		default:
			Debug.Log("IncrementAchievement() failed. no item selected.");
			return false;
		}
	}

	public int GetUpgradeLevel(Upgrade item) {
		switch (item) {
		case Upgrade.PointValueUp:
			return upgradePointValueUp.CurrentLevel;
		case Upgrade.ExtraLives:
			return upgradeExtraLives.CurrentLevel;
		case Upgrade.ComboBoost:
			return upgradeComboBoost.CurrentLevel;
		case Upgrade.CarColors:
			return upgradeCarColors.CurrentLevel;
		case Upgrade.DisableAds:
			return upgradeDisableAds.CurrentLevel;
		default:
			Debug.Log("GetUpgradeLevel() failed. no item selected.");
			return 0;
		}
	}

	public int GetUpgradeMax(Upgrade item) {
		switch (item) {
		case Upgrade.PointValueUp:
			return upgradePointValueUp.MaxLevel;
		case Upgrade.ExtraLives:
			return upgradeExtraLives.MaxLevel;
		case Upgrade.ComboBoost:
			return upgradeComboBoost.MaxLevel;
		case Upgrade.CarColors:
			return upgradeCarColors.MaxLevel;
		case Upgrade.DisableAds:
			return upgradeDisableAds.MaxLevel;
		default:
			Debug.Log("GetUpgradeMax() failed. no item selected.");
			return 0;
		}
	}

	/// <summary>
	/// Passes the Data field by ref, so a successful purchase deducts straight from the shared
	/// point balance.
	/// </summary>
	public bool IncrementUpgrade(Upgrade item) {
				bool retVal = false;
		switch (item) {
		case Upgrade.PointValueUp:
			retVal = TryIncrementingUpgradeItem(upgradePointValueUp, ref AccumulatedPointsInThisApp.Data);
			return retVal;
		case Upgrade.ExtraLives:
			retVal = TryIncrementingUpgradeItem(upgradeExtraLives, ref AccumulatedPointsInThisApp.Data);
			return retVal;
		case Upgrade.ComboBoost:
			retVal = TryIncrementingUpgradeItem(upgradeComboBoost, ref AccumulatedPointsInThisApp.Data);
			return retVal;
		case Upgrade.CarColors:
			retVal = TryIncrementingUpgradeItem(upgradeCarColors, ref AccumulatedPointsInThisApp.Data);
			return retVal;
		case Upgrade.DisableAds:
			retVal = TryIncrementingUpgradeItem(upgradeDisableAds, ref AccumulatedPointsInThisApp.Data);
			return retVal;
		default:
			Debug.Log("IncrementUpgrade() failed. no item selected.");
			return false;
		}
	}

	//try increment rangedint upgrade. but subtract credit only if the player has enough credit
	private bool TryIncrementingUpgradeItem(RangedInt item, ref int playerCredits) {
		// The max check runs first, so the last cost entry is never charged. Example: with 12000
		// points and PointValueUp at level 1, the cost is 10000, so credits drop to 2000 and the
		// level becomes 2. With 9000 points it logs and returns false and changes nothing.
		if (item.IsMax()) {
			Debug.Log("attempt to increment upgrade failed. upgrade will put it beyond max range");
			return false;
		} else if (playerCredits < item.CostOfUpgradingToNextLevel()) {
			Debug.Log("item current level=" + item.CurrentLevel + ", attempt to increment upgrade failed. needed points to purchase=" + item.CostOfUpgradingToNextLevel() + ", but player only has=" + AccumulatedPointsInThisApp.Data);
			return false;
		} else {
			Debug.Log("Purchase OK: item current level=" + item.CurrentLevel + ", needed points to purchase=" + item.CostOfUpgradingToNextLevel() + ", but player has=" + AccumulatedPointsInThisApp.Data);
		}
		// The deduction must come before Increment, because the cost is looked up by the current
		// level; reversed, the next level's price would be charged.
		playerCredits -= item.CostOfUpgradingToNextLevel();
		item.Increment();
		return true;
	}
	
	public int GetOptionLevel(Option item) {
		switch (item) {
		case Option.EnableSounds:
			return optionSounds.CurrentLevel;
		case Option.CarColor:
			return optionCarColors.CurrentLevel;
		case Option.EnableAds:
			return optionDisableAds.CurrentLevel;
		default:
			Debug.Log("GetOptionLevel() failed. no item selected.");
			return 0;
		}
	}
	
	/// <summary>
	/// Wraps to MinLevel 0 after the maximum, so optionCarColors goes 5 to 0.
	/// </summary>
	public int CycleOptionUp(Option item) {
		switch (item) {
		case Option.EnableSounds:
			return optionSounds.CycleUp();
		case Option.CarColor:
			return optionCarColors.CycleUp();
		case Option.EnableAds:
			return optionDisableAds.CycleUp();
		default:
			Debug.Log("CycleOptionUp() failed. no item selected.");
			return 0;
		}
	}

	/// <summary>
	/// Wraps once either the max or the override is reached: optionCarColors with an override of 2
	/// cycles 0, 1, 2, 0.
	/// </summary>
	public int CycleOptionUp(Option item, int indexLimitOverride) {
		switch (item) {
		case Option.EnableSounds:
			return optionSounds.CycleUp(indexLimitOverride);
		case Option.CarColor:
			return optionCarColors.CycleUp(indexLimitOverride);
		case Option.EnableAds:
			return optionDisableAds.CycleUp(indexLimitOverride);
		default:
			Debug.Log("CycleOptionUp() failed. no item selected.");
			return 0;
		}
	}

	/// <summary>
	/// No bounds check; a negative argument lowers the balance.
	/// </summary>
	public void AddToAccumulatedPointsInThisApp(int points) {
		AccumulatedPointsInThisApp.Data += points;
	}

	public void LoadPlayerPrefs() {
		//sanity check, if never inited, init
		if (PlayerPrefs.GetInt("PrefsModified") == 0) {
			InitializePlayerPrefs();
		}
		
		//basic values
		TutorialCompleted = PlayerPrefs.GetInt(prefNameForTutorialCompleted);
		BuildNumberRetrievedFromPlayerPref = PlayerPrefs.GetFloat(prefNameForBuildNumber);
		
		//accumulation values
		AccumulatedPointsInThisApp.Data = PlayerPrefs.GetInt(prefNameForAccumulatedPointsInThisApp);
		HighestAccumulatedPointsInOneGame.Data = PlayerPrefs.GetInt(prefNameForHighestAccumulatedPointsInOneGame);
		FarthestDistanceAchievedInOneLife.Data = PlayerPrefs.GetFloat(prefNameForFarthestDistanceAchievedInOneLife);
		
		//upgrades
		upgradePointValueUp.Set(PlayerPrefs.GetInt(upgradePointValueUp.PrefName));
		// Set ignores values outside 0..MaxLevel, so an out-of-range stored level leaves the
		// container at the value it already held.
		upgradeExtraLives.Set(PlayerPrefs.GetInt(upgradeExtraLives.PrefName));
		upgradeComboBoost.Set(PlayerPrefs.GetInt(upgradeComboBoost.PrefName));
		upgradeCarColors.Set(PlayerPrefs.GetInt(upgradeCarColors.PrefName));
		upgradeDisableAds.Set(PlayerPrefs.GetInt(upgradeDisableAds.PrefName));
		
		//achievements
		achievementInterstateHauler.Set(PlayerPrefs.GetInt(achievementInterstateHauler.PrefName));
		achievementLoneRoadSurvivor.Set(PlayerPrefs.GetInt(achievementLoneRoadSurvivor.PrefName));
		achievementGetawayDriver.Set(PlayerPrefs.GetInt(achievementGetawayDriver.PrefName));
		achievementTrickedOutRider.Set(PlayerPrefs.GetInt(achievementTrickedOutRider.PrefName));
		achievementKingOfTheRoad.Set(PlayerPrefs.GetInt(achievementKingOfTheRoad.PrefName));
		
		//options
		optionSounds.Set(PlayerPrefs.GetInt(optionSounds.PrefName));
		optionCarColors.Set(PlayerPrefs.GetInt(optionCarColors.PrefName));
		optionDisableAds.Set(PlayerPrefs.GetInt(optionDisableAds.PrefName));
		
		//etc
		GJUsername.Data = PlayerPrefs.GetString(prefNameForGJUsername);
		GJToken.Data = PlayerPrefs.GetString(prefNameForGJToken);
		//sanity. if empty, give generic username and token
		if (GJUsername.Data == string.Empty) {
			GJUsername.Data = "username";
		}
		if (GJToken.Data == string.Empty) {
			GJToken.Data = "token";
		}
	}

	public void SavePlayerPrefs() {
		//singular values
		PlayerPrefs.SetInt(prefNameForTutorialCompleted, TutorialCompleted);
		// Writes the running build's number rather than BuildNumberRetrievedFromPlayerPref, so
		// after any save the next launch's DataMigration compares against the current build.
		PlayerPrefs.SetFloat(prefNameForBuildNumber, BuildControlValues.Instance.BuildNumber);
		
		//accumulation values
		PlayerPrefs.SetInt (prefNameForAccumulatedPointsInThisApp, AccumulatedPointsInThisApp.Data);
		PlayerPrefs.SetInt(prefNameForHighestAccumulatedPointsInOneGame, HighestAccumulatedPointsInOneGame.Data);
		PlayerPrefs.SetFloat(prefNameForFarthestDistanceAchievedInOneLife, FarthestDistanceAchievedInOneLife.Data);
		
		//upgrades
		PlayerPrefs.SetInt(upgradePointValueUp.PrefName, upgradePointValueUp.CurrentLevel);
		PlayerPrefs.SetInt(upgradeExtraLives.PrefName, upgradeExtraLives.CurrentLevel);
		PlayerPrefs.SetInt(upgradeComboBoost.PrefName, upgradeComboBoost.CurrentLevel);
		PlayerPrefs.SetInt(upgradeCarColors.PrefName, upgradeCarColors.CurrentLevel);
		PlayerPrefs.SetInt(upgradeDisableAds.PrefName, upgradeDisableAds.CurrentLevel);
		
		//achievements
		PlayerPrefs.SetInt(achievementInterstateHauler.PrefName, achievementInterstateHauler.CurrentLevel);
		PlayerPrefs.SetInt(achievementLoneRoadSurvivor.PrefName, achievementLoneRoadSurvivor.CurrentLevel);
		PlayerPrefs.SetInt(achievementGetawayDriver.PrefName, achievementGetawayDriver.CurrentLevel);
		PlayerPrefs.SetInt(achievementTrickedOutRider.PrefName, achievementTrickedOutRider.CurrentLevel);
		PlayerPrefs.SetInt(achievementKingOfTheRoad.PrefName, achievementKingOfTheRoad.CurrentLevel);
		
		//options
		PlayerPrefs.SetInt(optionSounds.PrefName, optionSounds.CurrentLevel);
		PlayerPrefs.SetInt(optionCarColors.PrefName, optionCarColors.CurrentLevel);
		PlayerPrefs.SetInt(optionDisableAds.PrefName, optionDisableAds.CurrentLevel);
		
		//etc
		PlayerPrefs.SetString(prefNameForGJUsername, GJUsername.Data);
		PlayerPrefs.SetString(prefNameForGJToken, GJToken.Data);
		// Marks the prefs as written, so later launches skip InitializePlayerPrefs.
		PlayerPrefs.SetInt("PrefsModified", 1);
		
		//to mem card/complete process
		PlayerPrefs.Save();
	}

	//for when the player wants to reset their data
	public void InitializePlayerPrefs() {
		//singular values
		TutorialCompleted = 0;
		// Matches what SavePlayerPrefs stores, so freshly reset data is not migrated while the
		// running build number is 0.16 or higher.
		BuildNumberRetrievedFromPlayerPref = BuildControlValues.Instance.BuildNumber;
		
		//accumulation values
		AccumulatedPointsInThisApp.Data = 0;
		// The three GameJolt platforms start with 10000 points; every other platform starts with
		// 0.
		switch (BuildControlValues.Instance.ReleasePlatform) {
		case BuildControlValues.TargetPlatform.WebOnlineForGameJolt:
		case BuildControlValues.TargetPlatform.WebDownloadForGameJolt:
		case BuildControlValues.TargetPlatform.PCStandaloneForGameJolt:
			AccumulatedPointsInThisApp.Data = 10000;
			break;
		}
		HighestAccumulatedPointsInOneGame.Data = 0;
		FarthestDistanceAchievedInOneLife.Data = 0.0f;
		
		//upgrades
		upgradePointValueUp.Set (1);
		// Upgrades start at level 1, above their MinLevel of 0, while DisableAds starts at 0, so
		// element 0 of a cost array is charged only for DisableAds.
		upgradeExtraLives.Set (1);
		upgradeComboBoost.Set (1);
		upgradeCarColors.Set (1);
		upgradeDisableAds.Set (0);
		
		//achievements
		achievementInterstateHauler.Set(achievementMinLevel);
		achievementLoneRoadSurvivor.Set(achievementMinLevel);
		achievementGetawayDriver.Set(achievementMinLevel);
		achievementTrickedOutRider.Set(achievementMinLevel);
		achievementKingOfTheRoad.Set(achievementMinLevel);
		
		//options
		optionSounds.Set(2);
		optionCarColors.Set(0);
		optionDisableAds.Set(1);
		
		//etc
		GJUsername.Data = "username";
		GJToken.Data = "token";
		// Saves the defaults at once, which also sets PrefsModified, so a caller doing a reset
		// does not need to save again.
		SavePlayerPrefs();
	}
	
	private void CreateAchievements() {
		// Achievements get no cost array, so CostOfUpgradingToNextLevel returns 0 for them.
		achievementInterstateHauler = new RangedInt (achievementMinLevel, achievementMaxLevel, "Achievement00", null);
		achievementLoneRoadSurvivor = new RangedInt (achievementMinLevel, achievementMaxLevel, "Achievement01", null);
		achievementGetawayDriver = new RangedInt (achievementMinLevel, achievementMaxLevel, "Achievement02", null);
		achievementTrickedOutRider = new RangedInt (achievementMinLevel, achievementMaxLevel, "Achievement03", null);
		achievementKingOfTheRoad = new RangedInt (achievementMinLevel, achievementMaxLevel, "Achievement04", null);
	}
	
	private void CreateUpgrades() {
		// The arguments are start level, max level, PlayerPrefs key and cost array; RangedInt
		// fixes MinLevel at 0 whatever the start level is.
		upgradePointValueUp = new RangedInt (1, 4, "Upgrade00", upgradePointValueUpCosts);
		upgradeExtraLives = new RangedInt (1, 4, "Upgrade01", upgradeExtraLivesCosts);
		upgradeComboBoost = new RangedInt (1, 4, "Upgrade02", upgradeComboBoostCosts);
		upgradeCarColors = new RangedInt (1, 3, "Upgrade03", upgradeCarColorsCosts);
		upgradeDisableAds = new RangedInt (0, 1, "Upgrade04", upgradeDisableAdsCosts);
	}
	
	private void CreateOptions() {
		// optionSounds starts at and tops out at 2 but still has MinLevel 0, so CycleOptionUp
		// takes it 2, 0, 1, 2.
		optionSounds = new RangedInt (2, 2, "OptionEnableSound", null);
		optionCarColors = new RangedInt (0, 5, "OptionCarColor", null);
		optionDisableAds = new RangedInt (0, 1, "OptionEnableAds", null);
	}

	public void InitSharepoint() {
		//note that referableints and ranged ints are reference types, therefore no new needed.
		DataSharepoint.Instance.SetRangedInt(upgradePointValueUpButtonDataKey, upgradePointValueUp);
		DataSharepoint.Instance.SetRangedInt(upgradeExtraLivesButtonDataKey, upgradeExtraLives);
		DataSharepoint.Instance.SetRangedInt(upgradeComboBoostButtonDataKey, upgradeComboBoost);
		DataSharepoint.Instance.SetRangedInt(upgradeCarColorsButtonDataKey, upgradeCarColors);
		DataSharepoint.Instance.SetRangedInt(upgradeDisableAdsButtonDataKey, upgradeDisableAds);
		DataSharepoint.Instance.SetRangedInt(achievementInterstateHaulerDataKey, achievementInterstateHauler);
		DataSharepoint.Instance.SetRangedInt(achievementLoneRoadSurvivorDataKey, achievementLoneRoadSurvivor);
		DataSharepoint.Instance.SetRangedInt(achievementGetawayDriverDataKey, achievementGetawayDriver);
		DataSharepoint.Instance.SetRangedInt(achievementTrickedOutRiderDataKey, achievementTrickedOutRider);
		DataSharepoint.Instance.SetRangedInt(achievementKingOfTheRoadDataKey, achievementKingOfTheRoad);
		DataSharepoint.Instance.SetRangedInt(optionSoundsDataKey, optionSounds);
		DataSharepoint.Instance.SetRangedInt(optionCarColorsDataKey, optionCarColors);
		DataSharepoint.Instance.SetRangedInt(optionDisableAdsDataKey, optionDisableAds);
		DataSharepoint.Instance.SetReferableInt(accumulatedPointsInThisAppDataKey, AccumulatedPointsInThisApp);
		DataSharepoint.Instance.SetReferableInt(sharepointKeyForHighestAccumulatedPointsInOneGame, HighestAccumulatedPointsInOneGame);
		DataSharepoint.Instance.SetReferableFloat(sharepointKeyForFarthestDistanceAchievedInOneLife, FarthestDistanceAchievedInOneLife);
		// The GameJolt strings are shared under the same strings used as their PlayerPrefs names.
		DataSharepoint.Instance.SetReferableString(prefNameForGJUsername, GJUsername);
		DataSharepoint.Instance.SetReferableString(prefNameForGJToken, GJToken);
	}

	private void DataMigration() {
		// Data saved before build 0.16 gets one extra CarColors level, and Increment stops at 3.
		// The change is held in memory until the next SavePlayerPrefs, which also records the
		// current build number.
		if (BuildNumberRetrievedFromPlayerPref < 0.16f) {
			Debug.Log("upgrading from pre v0.16 to current");
			upgradeCarColors.Increment();
		}
	}
}
