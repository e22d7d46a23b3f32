/// <summary>
/// Holds one static parameterless event per kind of gameplay, menu and shop occurrence, each paired
/// with an Invoke method that raises it only when it has subscribers. Any code can subscribe with
/// += and raise through the Invoke methods, so emitters such as EventLauncher and
/// CheckpointRENLABEX need no reference to listeners. Because the events are static, subscriptions
/// persist across scene loads until removed with -=.
/// </summary>
public static class EventManager
{
    /// <summary>
    /// Serves as the inspector selector in EventLauncher; its order differs from the event
    /// declarations below, which does not matter because each is matched by name in a switch.
    /// </summary>
    public enum TypesOfEvent
    {
        LeftSideCollided,
        RightSideCollided,
        PlayerDied,
        LaneSwitchLeft,
        LaneSwitchRight,
        PointGot,
        PointLost,
        GamePlayFromBeginningOrTutorial,
        GameOver,
        GameStartFromBeginning,
        GameStartFromTutorial,
        GameRestartFromCheckpoint,
        GamePaused,
        GamePausedForTutorial,
        GameExitToMainMenu,
        GamePlayFromPaused,
        ShopPurchaseFailed,
        ShopPurchaseSucceeded,
        PointValueUp,
        CheckpointReached
    }

    /// <summary>
    /// Handlers take no arguments and return nothing, so listeners read any details, such as points
    /// or distance, from GameManager.
    /// </summary>
    public delegate void SimpleDelegatePattern();
    /// <summary>
    /// An event can only be raised from inside EventManager, which is why each one has a public
    /// Invoke wrapper.
    /// </summary>
    public static event SimpleDelegatePattern LeftSideCollided;
    public static event SimpleDelegatePattern RightSideCollided;
    public static event SimpleDelegatePattern PointGot;
    public static event SimpleDelegatePattern PointLost;
    public static event SimpleDelegatePattern LaneSwitchLeft;
    public static event SimpleDelegatePattern LaneSwitchRight;
    public static event SimpleDelegatePattern PlayerDied;
    public static event SimpleDelegatePattern GamePlayFromBeginningOrTutorial;
    public static event SimpleDelegatePattern GameOver;
    public static event SimpleDelegatePattern GameStartFromBeginning;
    public static event SimpleDelegatePattern GameStartFromTutorial;
    public static event SimpleDelegatePattern GameRestartFromCheckpoint;
    public static event SimpleDelegatePattern GamePaused;
    public static event SimpleDelegatePattern GamePausedForTutorial;
    public static event SimpleDelegatePattern GameExitToMainMenu;
    public static event SimpleDelegatePattern GamePlayFromPaused;
    public static event SimpleDelegatePattern ShopPurchaseFailed;
    public static event SimpleDelegatePattern ShopPurchaseSucceeded;
    public static event SimpleDelegatePattern PointValueUp;
    public static event SimpleDelegatePattern CheckpointReached;

    public static void InvokeLeftSideCollided()
    {
        // Raising an event with no subscribers would throw a NullReferenceException, so every
        // wrapper in this class checks for null first.
        if (LeftSideCollided != null)
        {
            // Handlers run one after another in subscription order on the caller's thread, and an
            // exception in one stops the rest.
            LeftSideCollided();
        }
    }

    public static void InvokeRightSideCollided()
    {
        if (RightSideCollided != null)
        {
            RightSideCollided();
        }
    }

    public static void InvokePointGot()
    {
        if (PointGot != null)
        {
            PointGot();
        }
    }

    public static void InvokePointLost()
    {
        if (PointLost != null)
        {
            PointLost();
        }
    }

    public static void InvokeLaneSwitchLeft()
    {
        if (LaneSwitchLeft != null)
        {
            LaneSwitchLeft();
        }
    }

    public static void InvokeLaneSwitchRight()
    {
        if (LaneSwitchRight != null)
        {
            LaneSwitchRight();
        }
    }

    public static void InvokePlayerDied()
    {
        if (PlayerDied != null)
        {
            PlayerDied();
        }
    }

    public static void InvokeGamePlayFromBeginningOrTutorial()
    {
        if (GamePlayFromBeginningOrTutorial != null)
        {
            GamePlayFromBeginningOrTutorial();
        }
    }

    public static void InvokeGamePlayFromPaused()
    {
        if (GamePlayFromPaused != null)
        {
            GamePlayFromPaused();
        }
    }

    public static void InvokeGameStartFromBeginning()
    {
        if (GameStartFromBeginning != null)
        {
            GameStartFromBeginning();
        }
    }

    public static void InvokeGameStartFromTutorial()
    {
        if (GameStartFromTutorial != null)
        {
            GameStartFromTutorial();
        }
    }

    public static void InvokeGameRestartFromCheckpoint()
    {
        if (GameRestartFromCheckpoint != null)
        {
            GameRestartFromCheckpoint();
        }
    }

    public static void InvokeGameOver()
    {
        if (GameOver != null)
        {
            GameOver();
        }
    }

    public static void InvokeGamePaused()
    {
        if (GamePaused != null)
        {
            GamePaused();
        }
    }

    public static void InvokeGamePausedForTutorial()
    {
        if (GamePausedForTutorial != null)
        {
            GamePausedForTutorial();
        }
    }

    public static void InvokeGameExitToMainMenu()
    {
        if (GameExitToMainMenu != null)
        {
            GameExitToMainMenu();
        }
    }

    public static void InvokeShopPurchaseFailed()
    {
        if (ShopPurchaseFailed != null)
        {
            ShopPurchaseFailed();
        }
    }

    public static void InvokeShopPurchaseSucceeded()
    {
        if (ShopPurchaseSucceeded != null)
        {
            ShopPurchaseSucceeded();
        }
    }

    public static void InvokePointValueUp()
    {
        if (PointValueUp != null)
        {
            PointValueUp();
        }
    }

    /// <summary>
    /// Raised by CheckpointRENLABEX each time a new checkpoint is stored, and by EventLauncher.
    /// </summary>
    public static void InvokeCheckpointReached()
    {
        if (CheckpointReached != null)
        {
            CheckpointReached();
        }
    }
}
