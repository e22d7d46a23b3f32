/*
 * Keeps a combo meter in GameManager between 1 and 100, raised per pylon and decaying over time,
 * and turns it into a combo level that indexes ComboLevelMultiplier. Callers change the meter and
 * then call UpdateComboLevel, which DecayCombo does itself.
 */
using UnityEngine;

public class ComboRENLABEX : MonoBehaviour
{
    public static ComboRENLABEX Instance;

    public string SharepointKeyForComboLevel = "ComboLevel";
    public float ComboMeterDecayPercent = 0.2f;
    public float ComboMeterGainPerPylon = 6;
    public float[] ComboLevelMultiplier = new float[]{1, 1.5f, 2, 2.5f, 3};
    private float comboMeterMin = 1.0f;
    private float comboMeterMax = 100.0f;
    public float comboLevelMin;
    public float comboLevelMax = 4;
    private readonly float comboLevelAdditional = 0.3f;

    public void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        LinkSharepointData();
    }

    public void DecayCombo()
    {
        float comboMeterValue = GameManager.Instance.ComboMeter;
        // Loses 20% of its current value per second, so at 50 with a 0.02 s frame it drops by 0.2.
        comboMeterValue -= comboMeterValue * ComboMeterDecayPercent * Time.deltaTime;

        if (comboMeterValue < comboMeterMin)
        {
            comboMeterValue = comboMeterMin;
        }

        GameManager.Instance.ComboMeter = comboMeterValue;
        UpdateComboLevel();
    }

    public void IncreaseComboMeter()
    {
        // Does not refresh the level; callers follow with UpdateComboLevel.
        GameManager.Instance.ComboMeter = Mathf.Clamp(GameManager.Instance.ComboMeter + ComboMeterGainPerPylon, comboMeterMin, comboMeterMax);
    }

    public void UpdateComboLevel()
    {
        // Meter 70 gives 70 / 100 × 4 + 0.3 = 3.1, truncated to 3; the 0.3 is what lifts a meter
        // of 17.5 to level 1.
        int currentLevel = (int)((GameManager.Instance.ComboMeter / comboMeterMax) * comboLevelMax + comboLevelAdditional);
        // Whatever the meter reads, the level never exceeds the player's ComboBoost upgrade level.
        currentLevel = (int)Mathf.Clamp(currentLevel, comboLevelMin, AchievementManager.Instance.GetUpgradeLevel(AchievementManager.Upgrade.ComboBoost));
        GameManager.Instance.ComboLevel.Data = currentLevel;
    }

    public void ResetCombo()
    {
        GameManager.Instance.ComboMeter = comboMeterMin;
        GameManager.Instance.ComboLevel.Data = (int)comboLevelMin;
    }

    private void LinkSharepointData()
    {
        DataSharepoint.Instance.SetReferableInt(SharepointKeyForComboLevel, GameManager.Instance.ComboLevel);
    }
}
