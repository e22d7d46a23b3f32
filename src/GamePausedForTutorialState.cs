/*
 * Waits on the tutorial pause screen for the on-screen OK button or any of the movement, confirm
 * or escape keys, then raises the resume event.
 */
using UnityEngine;

public class GamePausedForTutorialState : MonoBehaviour
{
	// variables
	public string PausedForTutorialOkButtonDataKey = "pausedForTutorialOk";
	
	// data structures
	public enum InputCommand
	{
		Ok,
		None,
	}
	
	private void Update()
	{
		ProcessInput(GetInput());
	}
	
	/// <summary>
	/// Every one of these inputs counts as OK; this screen has no separate quit path.
	/// </summary>
	private InputCommand GetInput()
	{
		if ( 	DataSharepoint.Instance.GetBool(PausedForTutorialOkButtonDataKey) ||
			 	Input.GetKeyDown(KeyCode.W) ||
			 	Input.GetKeyDown(KeyCode.UpArrow) ||
			 	Input.GetKeyDown(KeyCode.S) ||
			 	Input.GetKeyDown(KeyCode.DownArrow) ||
			 	Input.GetKeyDown(KeyCode.Return) ||
				Input.GetKeyDown(KeyCode.KeypadEnter) ||
				Input.GetKeyDown(KeyCode.Escape) )
		{
			// Clears the button flag so that a single press resumes the game only once.
			DataSharepoint.Instance.SetBool(PausedForTutorialOkButtonDataKey, false);
			return InputCommand.Ok;
		}
		
		return InputCommand.None;
	}
	
	private void ProcessInput(InputCommand command)
	{
		switch(command)
		{
			case InputCommand.Ok:
				EventManager.InvokeGamePlayFromPaused();
				break;
			default:
				break;
		}
	}


}
