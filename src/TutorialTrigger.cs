/*
 * When this trigger meets an active collider tagged TutorialTrigger, it disables that collider so
 * it fires only once. On the next Update it shows the next tutorial message, runs the tutorial
 * preference-flag step and switches the game state to PausedForTutorial.
 */
using UnityEngine;

public class TutorialTrigger : MonoBehaviour {

	private bool executeOnNextUpdate;
    public string TutorialTriggerTag = "TutorialTrigger";

    void Update()
    {
        if (executeOnNextUpdate)
        {
            executeOnNextUpdate = false;
            TransitionToTutorialScreen();
        }
    }

    void OnTriggerEnter(Collider collider)
    {		
        if (collider.gameObject.tag == TutorialTriggerTag && collider.gameObject.activeSelf)
        {
            collider.enabled = false;
            executeOnNextUpdate = true;
        }
    } 

    void TransitionToTutorialScreen()
    {
        TutorialMessageRENLABEX.Instance.DisplayNextTutorialMessage();
        TutorialMessageRENLABEX.Instance.PlayerPrefFlagIfTutorialAlreadyCompleted();
        GameStateManager.Instance.TransitionToState(GameStateManager.StateName.PausedForTutorial);
    }
}
