/*
 * Shows the GameObject in StarList whose index equals the current level of a RangedInt in
 * DataSharepoint and hides the rest, redrawing only when the level changes.
 */
using UnityEngine;

public class GUIStarMeter : MonoBehaviour
{
    public string DatabaseKey;
    public GameObject[] StarList = new GameObject[6];
    private int prevLevel;

    void OnEnable()
    {
        // Forcing level 0 on enable keeps the display correct even if the level changed while the
        // object was disabled, since Process then treats any non-zero level as new.
        SetInitValue();
        Process();
    }

    void Update()
    {
        Process();
    }

    void Process()
    {
        RangedInt dataItem = DataSharepoint.Instance.GetRangedInt(DatabaseKey);
        int currLevel = dataItem.CurrentLevel;

        if(currLevel == prevLevel)
        {
            return;
        }

        SetActivation(currLevel, StarList);

        prevLevel = currLevel;
    }



    void SetActivation(int currentLevel, GameObject[] listForActivation)
    {
        for (int Count = 0; Count < listForActivation.Length; Count++)
        {
            if (listForActivation[Count] != null)
            {
                // Level 3 shows only StarList[3], and a level beyond the list hides every star.
                if(Count == currentLevel)
                {
                    listForActivation[Count].SetActive(true);
                } else
                {
                    listForActivation[Count].SetActive(false);
                }
            }
        }
    }

    void SetInitValue()
    {
        SetActivation(0, StarList);
        prevLevel = 0;
    }

}
