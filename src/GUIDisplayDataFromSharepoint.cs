/*
 * Shows a DataSharepoint value under SharepointKey as text on this object's UILabel, rewriting it
 * only when the value changes. Int and Bool values are looked up by key each frame, while the
 * three referable kinds are fetched once in Start and their Data read each frame. firstRun makes
 * the first Update write the label even when the value equals the stored default.
 */
using UnityEngine;

public class GUIDisplayDataFromSharepoint : MonoBehaviour
{
    public enum SharepointDataType
    {
        Int,
        ReferableInt,
        ReferableFloat,
        ReferableString,
        Bool
    }

    public string SharepointKey;
    public SharepointDataType KeyType;

    /// <summary>
    /// Cleared at the end of the first Update, after the label has been written once.
    /// </summary>
    private bool firstRun = true;
    private UILabel uiLabel;
    /// <summary>
    /// Last value written to the label, one per type, so a change can be detected without touching
    /// the label.
    /// </summary>
    private int intPrevValue;
    private int referableIntPrevValue;
    private float referableFloatPrevValue;
    private string referableStringPrevValue;
    private bool boolPrevValue;

    private ReferableInt referableIntRef;
    private ReferableFloat referableFloatRef;
    private ReferableString referableStringRef;

    void Start()
    {
        //display the value of the variable
        uiLabel = GetComponent<UILabel>();

        if (!uiLabel)
        {
            Debug.Log("couldn't find UI Label script");
        }

        // Runs in Start, which Unity calls before the first Update, so the references are set
        // before any Process method reads them; a KeyType of Int or Bool leaves them all null.
        LinkSharepointData();
    }

    void Update()
    {
        switch (KeyType)
        {
            case SharepointDataType.Int:
                ProcessInt();
                break;
            case SharepointDataType.ReferableInt:
                ProcessReferableInt();
                break;
            case SharepointDataType.ReferableFloat:
                ProcessReferableFloat();
                break;
            case SharepointDataType.ReferableString:
                ProcessReferableString();
                break;
            case SharepointDataType.Bool:
                ProcessBool();
                break;
            default:
                break;
        }

        if (firstRun)
        {
            firstRun = false;
        }
    }

    void ProcessInt()
    {
        int data = DataSharepoint.Instance.GetInt(SharepointKey);

        // Without the firstRun check, a value of 0 would never reach the label, because
        // intPrevValue also starts at 0.
        if (data == intPrevValue && !firstRun)
        {
            return;
        }

        //set the data
        uiLabel.text = data.ToString();
        intPrevValue = data;
    }

    void ProcessReferableInt()
    {
        if (referableIntRef.Data == referableIntPrevValue && !firstRun)
        {
            return;
        }

        uiLabel.text = referableIntRef.Data.ToString();
        referableIntPrevValue = referableIntRef.Data;
    }

    void ProcessReferableFloat()
    {
        // Exact comparison, so any change to the float, however small, rewrites the label.
        if (referableFloatRef.Data == referableFloatPrevValue && !firstRun)
        {
            return;
        }

        uiLabel.text = referableFloatRef.Data.ToString();
        referableFloatPrevValue = referableFloatRef.Data;
    }

    void ProcessReferableString()
    {
        if (referableStringRef.Data == referableStringPrevValue && !firstRun)
        {
            return;
        }

        uiLabel.text = referableStringRef.Data.ToString();
        referableStringPrevValue = referableStringRef.Data;
    }

    void ProcessBool()
    {
        bool data = DataSharepoint.Instance.GetBool(SharepointKey);

        if (data == boolPrevValue && !firstRun)
        {
            return;
        }

        //set the data
        uiLabel.text = data.ToString();
        boolPrevValue = data;
    }

    void LinkSharepointData()
    {
        switch (KeyType)
        {
            case SharepointDataType.ReferableInt:
                referableIntRef = DataSharepoint.Instance.GetReferableInt(SharepointKey);
                break;
            case SharepointDataType.ReferableFloat:
                referableFloatRef = DataSharepoint.Instance.GetReferableFloat(SharepointKey);
                break;
            case SharepointDataType.ReferableString:
                referableStringRef = DataSharepoint.Instance.GetReferableString(SharepointKey);
                break;
            default:
                break;
        }
    }

}
