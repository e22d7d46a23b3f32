/*
 * Tracks the extra lives left in the current session in GameManager, resetting them to a count set
 * by the ExtraLives upgrade level and spending them one at a time. The count is registered in
 * DataSharepoint at Start.
 */
using UnityEngine;

public class ExtraLivesRENLABEX : MonoBehaviour
{
    public static ExtraLivesRENLABEX Instance;

    public string SharepointKeyForExtraLivesThisSession = "gameplayExtraLivesThisSession";

    public void Awake()
    {
        Instance = this;
    }

    public void Start()
    {
        InitSharepointData();
    }

    public void ResetExtraLivesRemainingThisSession()
    {
        // UpgradeExtraLivesValues is indexed by upgrade level, so it needs an entry for every
        // level.
        GameManager.Instance.ExtraLivesRemainingThisSession.Data = AchievementManager.Instance.UpgradeExtraLivesValues[AchievementManager.Instance.GetUpgradeLevel(AchievementManager.Upgrade.ExtraLives)];
    }

    /// <summary>
    /// Returns false, leaving the count unchanged, when it is 0 or below.
    /// </summary>
    public bool AttemptDecrementExtraLivesRemainingThisSession()
    {
        if (GameManager.Instance.ExtraLivesRemainingThisSession.Data > 0)
        {
            GameManager.Instance.ExtraLivesRemainingThisSession.Data--;
            return true;
        }

        return false;
    }

    private void InitSharepointData()
    {
        DataSharepoint.Instance.SetReferableInt(SharepointKeyForExtraLivesThisSession, GameManager.Instance.ExtraLivesRemainingThisSession);
    }
}
