/*
 * Picks a string from messages using an integer read from DataSharepoint under databaseKey, as a
 * RangedInt level, a ReferableInt or a plain int, and writes it to this object's UILabel every
 * frame. OverrideIndexFlag replaces the read value with OverrideIndexValue, though the lookup
 * still runs.
 */
using UnityEngine;

public class GUIDisplayStringBasedOnIndexFromSharepointData : MonoBehaviour
{
    public string databaseKey;

    public enum SharepointDataType { RangedInt, Int, ReferableInt };
    public enum OverrideFlag { No, Yes };

    public SharepointDataType KeyType;
    public OverrideFlag OverrideIndexFlag;

    public int OverrideIndexValue;

    public string[] messages = new string[5];
    private UILabel uiLabel;

    void Start()
    {
        //display the value of the variable
        uiLabel = GetComponent<UILabel>();

        if (!uiLabel)
        {
            Debug.Log("couldn't find UI Label script");
        }
    }

    void Update()
    {
        int index = 0;

        switch (KeyType)
        {
            case SharepointDataType.RangedInt:
                index = DataSharepoint.Instance.GetRangedInt(databaseKey).CurrentLevel;
                break;
            case SharepointDataType.ReferableInt:
                index = DataSharepoint.Instance.GetReferableInt(databaseKey).Data;
                break;
            case SharepointDataType.Int:
                index = DataSharepoint.Instance.GetInt(databaseKey);
                break;
            default:
                break;
        }

        if (OverrideIndexFlag == OverrideFlag.Yes)
        {
            index = OverrideIndexValue;
        }

        // An index past the end of messages leaves the label showing its previous text; with five
        // messages, index 5 changes nothing.
        if (index < messages.Length)
        {
            uiLabel.text = messages[index];
        }
    }

}
