/*
 * On trigger, resets the combo and removes the point value times the multiplier, rounded down,
 * from the score, never leaving it below 0.
 */
using UnityEngine;

public class EventTriggerForSubtractPoints : EventTriggerGeneric
{
    protected override void Fire()
    {
        // The combo is reset first, so the penalty uses the lowest level's multiplier.
        ComboRENLABEX.Instance.ResetCombo();
        ComboRENLABEX.Instance.UpdateComboLevel();
        GameManager.Instance.AccumulatedPointsThisGame.Data -= Mathf.FloorToInt(GameManager.Instance.CurrentPointValue * ComboRENLABEX.Instance.ComboLevelMultiplier[GameManager.Instance.ComboLevel.Data]);
        if (GameManager.Instance.AccumulatedPointsThisGame.Data < 0)
        {
            GameManager.Instance.AccumulatedPointsThisGame.Data = 0;
        }
    }
}
