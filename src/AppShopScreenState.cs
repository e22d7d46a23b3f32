/*
 * Each frame reads the shop's button flags or Escape and handles at most one of them. Each of five
 * upgrade buttons asks AchievementManager to increment its upgrade, and the result raises a
 * success or failure event for the UI. The points button adds a fixed point value. Back awards an
 * achievement, saves prefs and returns to the main menu.
 */
using UnityEngine;

public class AppShopScreenState : MonoBehaviour {
	private string SharepointKeyUpgradePointValueUp = "upgradePointValueUp";
	private string SharepointKeyUpgradeExtraLives = "upgradeExtraLives";
	private string SharepointKeyUpgradeComboBoost = "upgradeComboBoost";
	private string SharepointKeyUpgradeCarColors = "upgradeCarColors";
	private string SharepointKeyUpgradeDisableAds = "upgradeDisableAds";
	private string SharepointKeyGetPoints = "upgradeGetPoints";
	private string SharepointKeyBack = "shopBack";
	
	/// <summary>
	/// Item00Buy to Item04Buy map in order to PointValueUp, ExtraLives, ComboBoost, CarColors and
	/// DisableAds.
	/// </summary>
	private enum InputCommand {
		IAPBuy,
		Back,
		Item00Buy,
		Item01Buy,
		Item02Buy,
		Item03Buy,
		Item04Buy,
		None
	}
	
	void Update() {
		ProcessInput(GetInput());
	}
	
	/// <summary>
	/// The checks run in a fixed order and each clears its flag, so one press gives one purchase
	/// attempt; a second raised flag waits for a later frame.
	/// </summary>
	private InputCommand GetInput() {
		if (DataSharepoint.Instance.GetBool(SharepointKeyUpgradePointValueUp)) {
			DataSharepoint.Instance.SetBool(SharepointKeyUpgradePointValueUp, false);
			return InputCommand.Item00Buy;
		}
		if (DataSharepoint.Instance.GetBool(SharepointKeyUpgradeExtraLives)) {
			DataSharepoint.Instance.SetBool(SharepointKeyUpgradeExtraLives, false);
			return InputCommand.Item01Buy;
		}
		if (DataSharepoint.Instance.GetBool(SharepointKeyUpgradeComboBoost)) {
			DataSharepoint.Instance.SetBool(SharepointKeyUpgradeComboBoost, false);
			return InputCommand.Item02Buy;
		}
		if (DataSharepoint.Instance.GetBool(SharepointKeyUpgradeCarColors)) {
			DataSharepoint.Instance.SetBool(SharepointKeyUpgradeCarColors, false);
			return InputCommand.Item03Buy;
		}
		if (DataSharepoint.Instance.GetBool(SharepointKeyUpgradeDisableAds)) {
			DataSharepoint.Instance.SetBool(SharepointKeyUpgradeDisableAds, false);
			return InputCommand.Item04Buy;
		}
		if (DataSharepoint.Instance.GetBool(SharepointKeyGetPoints)) {
			DataSharepoint.Instance.SetBool(SharepointKeyGetPoints, false);
			return InputCommand.IAPBuy;
		}
		
		// Back is checked last, so a pending purchase flag is handled first.
		if (DataSharepoint.Instance.GetBool(SharepointKeyBack) || Input.GetKeyDown(KeyCode.Escape)) {
			DataSharepoint.Instance.SetBool(SharepointKeyBack, false);
			return InputCommand.Back;
		}
		
		return InputCommand.None;
	}
	
	private void ProcessInput(InputCommand command) {
		switch (command) {
			case InputCommand.IAPBuy:
				Debug.Log("IAP buy recognized.");
				// Adds BuildControlValues.ProxyIAPValue points, signals success unconditionally,
				// then saves so the points persist.
				AchievementManager.Instance.AddToAccumulatedPointsInThisApp(BuildControlValues.Instance.ProxyIAPValue);
				EventManager.InvokeShopPurchaseSucceeded();
				AchievementManager.Instance.SavePlayerPrefs();
			break;
			
			case InputCommand.Back:
				// AwardAchievements is called on every exit from the shop, so what happens on
				// repeat visits depends on that method.
				AchievementCheckRENLABEX.Instance.AwardAchievements(AchievementCheckRENLABEX.Achievements.TrickedOutRider);
				AchievementManager.Instance.SavePlayerPrefs();
				AppStateManager.Instance.TransitionToState(AppStateManager.StateName.MainMenu);
			break;
			
			case InputCommand.Item00Buy:
				// IncrementUpgrade's boolean result chooses the event; saving here is left until
				// Back.
				if (AchievementManager.Instance.IncrementUpgrade(AchievementManager.Upgrade.PointValueUp)) {
					EventManager.InvokeShopPurchaseSucceeded();
				} else {EventManager.InvokeShopPurchaseFailed();}
				break;
			case InputCommand.Item01Buy:
				if (AchievementManager.Instance.IncrementUpgrade(AchievementManager.Upgrade.ExtraLives)) {
					EventManager.InvokeShopPurchaseSucceeded();
				} else {EventManager.InvokeShopPurchaseFailed();}
				break;
			case InputCommand.Item02Buy:
				if (AchievementManager.Instance.IncrementUpgrade(AchievementManager.Upgrade.ComboBoost)) {
					EventManager.InvokeShopPurchaseSucceeded();
				} else {EventManager.InvokeShopPurchaseFailed();}
				break;
			case InputCommand.Item03Buy:
				if (AchievementManager.Instance.IncrementUpgrade(AchievementManager.Upgrade.CarColors)) {
					EventManager.InvokeShopPurchaseSucceeded();
				} else {EventManager.InvokeShopPurchaseFailed();}
				break;
			case InputCommand.Item04Buy:
				if (AchievementManager.Instance.IncrementUpgrade(AchievementManager.Upgrade.DisableAds)) {
					EventManager.InvokeShopPurchaseSucceeded();
				} else {EventManager.InvokeShopPurchaseFailed();}
				break;
		}
	}
}
