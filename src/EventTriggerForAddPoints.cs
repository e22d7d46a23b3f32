/*
 * On trigger, raises the combo meter, refreshes the combo level, and adds the current point value
 * times that level's multiplier, rounded up, to the run's score.
 */
using UnityEngine;

public class EventTriggerForAddPoints : EventTriggerGeneric
{
    public ManualTriggerForParticleSystemEmit _particleSystemTrigger;

    protected override void Fire()
    {
        ComboRENLABEX.Instance.IncreaseComboMeter();
        ComboRENLABEX.Instance.UpdateComboLevel();

        // A point value of 3 at level 3 (×2.5) gives 7.5, rounded up to 8.
        int pointsAdded = Mathf.CeilToInt(GameManager.Instance.CurrentPointValue * ComboRENLABEX.Instance.ComboLevelMultiplier[GameManager.Instance.ComboLevel.Data]);
        GameManager.Instance.AccumulatedPointsThisGame.Data += pointsAdded;

        if (_particleSystemTrigger != null && pointsAdded > 0)
        {
            _particleSystemTrigger.Fire(pointsAdded);
        }
    }
}
