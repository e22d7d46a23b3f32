/*
 * Steps through an ordered list of tutorial messages, writing the current one into a shared data
 * field on the game manager. Awake picks keyboard or touchscreen wording from the release
 * platform. Start then registers that field with the data sharepoint under a configurable key.
 * Callers reset to the first entry and advance with DisplayNextTutorialMessage; once the last
 * entry is reached, PlayerPrefFlagIfTutorialAlreadyCompleted records completion with the
 * achievement manager and saves it.
 */
using UnityEngine;

public class TutorialMessageRENLABEX : MonoBehaviour {

	// A Singleton Instance
	public static TutorialMessageRENLABEX Instance;

	/// <summary>
	/// Index into tutorialMessage. Entry 0 is a single space, so a reset shows a blank message.
	/// </summary>
	private int currentTutorialMessageIndex;
	private string[] tutorialMessage;

	/// <summary>
	/// Key under which the message field is registered with the sharepoint.
	/// </summary>
	public string SharepointKeyForTutorialMessage = "tutorialMessage";

	
	/// <summary>
	/// Both arrays hold 12 entries that match step for step; only the input instructions differ.
	/// </summary>
	private readonly string[] tutorialMessageForKeyboard = new string[] {
		" ",
		"Welcome to the tutorial!\n\n[FF9000]Click (OK)[FFFFFF] to continue,\n\nor press the [FF9000]up arrow key[FFFFFF]\non the keyboard",
		"Switch Lanes:\n\nTap the [FF9000]left or right arrow keys\n[FFFFFF]on the keyboard.", "Good job!",
		"Earn Points:\n\nCollect the [FF9000]Orange Cones [FFFFFF]for points.",
		"Bonus Points:\n\n[FF9000]Quickly collect Orange Cones\n[FFFFFF]to build up your [FF9000]Combo Bonus meter[FFFFFF].\n\n(top-left corner meter).","Good job!",
		"Ramps:\n\nYou can [FF9000]ride up ramps[FFFFFF]\nto go over obstacles.","Good job!!",
		"Avoid:\n\nSteer clear of [FF9000]Blue Cones[FFFFFF].\n\nThey [FF9000]decrease points[FFFFFF]\nand [FF9000]break the Combo Bonus[FFFFFF] to zero.",
		"Great job!!","You are [FF9000]Ready[FFFFFF].\n\nGood luck!!",
	};
	
	private readonly string[] tutorialMessageForTouchscreen = new string[] {
		" ",
		"Welcome to the tutorial!\n\n[FF9000]Tap (OK)[FFFFFF] to continue.",
		"Switch Lanes:\n\nTap the [FF9000]left or right edge\n[FFFFFF]of the screen.", "Good job!",
		"Earn Points:\n\nCollect the [FF9000]Orange Cones [FFFFFF]for points.",
		"Bonus Points:\n\n[FF9000]Quickly collect Orange Cones\n[FFFFFF]to build up your [FF9000]Combo Bonus meter[FFFFFF].\n\n(top-left corner meter).","Good job!",
		"Ramps:\n\nYou can [FF9000]ride up ramps[FFFFFF]\nto go over obstacles.","Good job!!",
		"Avoid:\n\nSteer clear of [FF9000]Blue Cones[FFFFFF].\n\nThey [FF9000]decrease points[FFFFFF]\nand [FF9000]break the Combo Bonus[FFFFFF] to zero.",
		"Great job!!","You are [FF9000]Ready[FFFFFF].\n\nGood luck!!",
	};

	/// <summary>
	/// Initialize References
	/// </summary>
	void Awake () {
		Instance = this;
		
		// The array is chosen here so it is set before this object's Start.
		SetTutorialMessageBasedOnTargetPlatform();
	}

	/// <summary>
	/// Subscibe to External Listeners
	/// </summary>
	void Start () {
		// Reads the DataSharepoint and GameManager instances.
		LinkSharepointData();
	}

	/// <summary>
	/// Moves to next index if it can
	/// </summary>
	/// <returns>TRUE if displayed a message and FALSE if already on last message</returns>
	public bool DisplayNextTutorialMessage() {
		// With 12 messages the index can reach 11; a call at 11 leaves it there and returns false.
		if (currentTutorialMessageIndex < tutorialMessage.Length - 1) {
			currentTutorialMessageIndex++;
			GameManager.Instance.CurrentTutorialMessage.Data = tutorialMessage[currentTutorialMessageIndex];
			return true;
		}
		Debug.Log("Rejected attempt to display next tutorial message due to out of range exception.");
		return false;
	}

	/// <summary>
	/// Flag tutorial when you're shown a final message
	/// </summary>
	public void PlayerPrefFlagIfTutorialAlreadyCompleted() {
		// Completion is recorded only once the index is at the last entry, index 11 for 12
		// messages.
		if (currentTutorialMessageIndex >= tutorialMessage.Length - 1) {
			AchievementManager.Instance.TutorialCompleted = 1;
			
			AchievementManager.Instance.SavePlayerPrefs();
		}
	}
	
	/// <summary>
	/// Default to index 0 and shows  tutorial message text
	/// </summary>
	public void ResetCurrentTutorialMessage() {
		currentTutorialMessageIndex = 0;
		// Writes entry 0 out as well, so the shared field is overwritten even when already at the
		// start.
		GameManager.Instance.CurrentTutorialMessage.Data = tutorialMessage[currentTutorialMessageIndex];
	}

	/// <summary>
	/// Datamining
	/// </summary>
	private void LinkSharepointData() {
		DataSharepoint.Instance.SetReferableString(SharepointKeyForTutorialMessage,
		                                           GameManager.Instance.CurrentTutorialMessage);
	}
	
	private void SetTutorialMessageBasedOnTargetPlatform() {
		// Only warns; a length mismatch doesn't stop either array from being used.
		if (tutorialMessageForKeyboard.Length != tutorialMessageForTouchscreen.Length) {
			Debug.Log("warning: tutorial messages are not of equal length!");
		}
		
		switch (BuildControlValues.Instance.ReleasePlatform) {
		case BuildControlValues.TargetPlatform.WebPlayer:
		case BuildControlValues.TargetPlatform.PC:
			tutorialMessage = tutorialMessageForKeyboard;
			break;
		case BuildControlValues.TargetPlatform.Android:
		case BuildControlValues.TargetPlatform.iOS:
			tutorialMessage = tutorialMessageForTouchscreen;
			break;
		// Any other platform falls back to the keyboard text.
		default:
			tutorialMessage = tutorialMessageForKeyboard;
			break;
		}
	}
}
