/*
 * Raises one EventManager event, chosen in the inspector through TypeOfEvent, either when the
 * object is enabled or whenever LaunchGameEvent is called. Each enum member maps to the matching
 * Invoke method, which does nothing if the event has no subscribers.
 */
using UnityEngine;

public class EventLauncher : MonoBehaviour
{
    /// <summary>
    /// Set by each Awake, so with several launchers in a scene it points to whichever woke last.
    /// </summary>
    public static EventLauncher Instance;
    /// <summary>
    /// Unity stores this enum by its number, so reordering the members of EventManager.TypesOfEvent
    /// changes which event existing components raise.
    /// </summary>
    public EventManager.TypesOfEvent TypeOfEvent;
    public bool FireEventOnEnable;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// OnEnable runs on every activation, so a launcher switched on several times raises its event
    /// each time.
    /// </summary>
    void OnEnable()
    {
        if (FireEventOnEnable)
        {
            LaunchGameEvent();
        }
    }

    public void LaunchGameEvent()
    {
        // Every member of TypesOfEvent has a case, so the default is reached only by a number
        // outside the named members.
        switch (TypeOfEvent)
        {
            case EventManager.TypesOfEvent.LeftSideCollided:
                EventManager.InvokeLeftSideCollided();
                break;
            case EventManager.TypesOfEvent.RightSideCollided:
                EventManager.InvokeRightSideCollided();
                break;
            case EventManager.TypesOfEvent.LaneSwitchLeft:
                EventManager.InvokeLaneSwitchLeft();
                break;
            case EventManager.TypesOfEvent.LaneSwitchRight:
                EventManager.InvokeLaneSwitchRight();
                break;
            case EventManager.TypesOfEvent.PointGot:
                EventManager.InvokePointGot();
                break;
            case EventManager.TypesOfEvent.PointLost:
                EventManager.InvokePointLost();
                break;
            case EventManager.TypesOfEvent.PlayerDied:
                EventManager.InvokePlayerDied();
                break;
            case EventManager.TypesOfEvent.GamePlayFromBeginningOrTutorial:
                EventManager.InvokeGamePlayFromBeginningOrTutorial();
                break;
            case EventManager.TypesOfEvent.GamePlayFromPaused:
                EventManager.InvokeGamePlayFromPaused();
                break;
            case EventManager.TypesOfEvent.GameStartFromBeginning:
                EventManager.InvokeGameStartFromBeginning();
                break;
            case EventManager.TypesOfEvent.GameStartFromTutorial:
                EventManager.InvokeGameStartFromTutorial();
                break;
            case EventManager.TypesOfEvent.GameRestartFromCheckpoint:
                EventManager.InvokeGameRestartFromCheckpoint();
                break;
            case EventManager.TypesOfEvent.GameOver:
                EventManager.InvokeGameOver();
                break;
            case EventManager.TypesOfEvent.GamePaused:
                EventManager.InvokeGamePaused();
                break;
            case EventManager.TypesOfEvent.GamePausedForTutorial:
                EventManager.InvokeGamePausedForTutorial();
                break;
            case EventManager.TypesOfEvent.GameExitToMainMenu:
                EventManager.InvokeGameExitToMainMenu();
                break;
            case EventManager.TypesOfEvent.ShopPurchaseFailed:
                EventManager.InvokeShopPurchaseFailed();
                break;
            case EventManager.TypesOfEvent.ShopPurchaseSucceeded:
                EventManager.InvokeShopPurchaseSucceeded();
                break;
            case EventManager.TypesOfEvent.PointValueUp:
                EventManager.InvokePointValueUp();
                break;
            case EventManager.TypesOfEvent.CheckpointReached:
                EventManager.InvokeCheckpointReached();
                break;
            default:
                Debug.Log("None selected during Event Launch");
                break;
        }
    }
}
