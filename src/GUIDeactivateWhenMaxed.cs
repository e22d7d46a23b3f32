/*
 * Watches a RangedInt in DataSharepoint and, whenever its level changes, shows the listed objects
 * again and then hides them if the level is at its maximum or minimum, as DeactivationLevel
 * selects. Work happens only on a change, so the objects are not touched every frame.
 */
using UnityEngine;

public class GUIDeactivateWhenMaxed : MonoBehaviour
{
    public string DatabaseKey;

    public enum DeactivateOnLevel
    {
        Max,
        Min
    }

    public DeactivateOnLevel DeactivationLevel;
    public GameObject[] ItemsToDeactivate = new GameObject[5];
    /// <summary>
    /// Starts at 0, so a value already at level 0 when enabled is not processed until it changes.
    /// </summary>
    private int prevLevel;

    void OnEnable()
    {
        Process();
    }

    void Update()
    {
        Process();
    }

    void Process()
    {
        RangedInt dataItem = DataSharepoint.Instance.GetRangedInt(DatabaseKey);

        if (dataItem == null || dataItem.CurrentLevel == prevLevel)
        {
            return;
        }

        // Every item is reactivated first, so leaving a limit brings them back.
        SetItemsActive(ItemsToDeactivate, true);

        CheckDataAndSetActivation(dataItem, DeactivationLevel, ItemsToDeactivate);

        prevLevel = dataItem.CurrentLevel;
    }

    void CheckDataAndSetActivation(RangedInt dataItem, DeactivateOnLevel minOrMax, GameObject[] listForActivation)
    {
        //if meet upper limit
        if (minOrMax == DeactivateOnLevel.Max && dataItem.CurrentLevel >= dataItem.MaxLevel)
        {
            SetItemsActive(listForActivation, false);
        }
        //if meet lower limit
        else if (minOrMax == DeactivateOnLevel.Min && dataItem.CurrentLevel <= dataItem.MinLevel)
        {
            SetItemsActive(listForActivation, false);
        }
    }

    void SetItemsActive(GameObject[] list, bool newState)
    {
        foreach (GameObject obj in list)
        {
            if (obj != null)
            {
                obj.SetActive(newState);
            }
        }
    }
}
