/*
 * Turns an NGUI click or press on this object into a boolean flag in DataSharepoint under
 * databaseKey, cleared when the object is enabled. The flag stays set until ResetClickedFlag or a
 * re-enable clears it.
 */
using UnityEngine;

public class GUIClickEventReceiver : MonoBehaviour
{
    public string databaseKey;

    public enum TriggerType
    {
        OnClick,
        OnPress
    }

    public TriggerType Trigger;

    void OnEnable()
    {
        DataSharepoint.Instance.SetBool(databaseKey, false);
    }

    void OnClick()
    {
        if (Trigger == TriggerType.OnClick)
        {
            DataSharepoint.Instance.SetBool(databaseKey, true);
        }
    }

    void OnPress(bool isDown)
    {
        // Only the press-down half counts; the release passes false and is ignored.
        if (Trigger == TriggerType.OnPress && isDown)
        {
            DataSharepoint.Instance.SetBool(databaseKey, true);
            Debug.Log("onpress called");
        }
    }

    void OnRelease()
    {
        Debug.Log("onrelease called");
    }

    public void ResetClickedFlag()
    {
        DataSharepoint.Instance.SetBool(databaseKey, false);
    }
}
