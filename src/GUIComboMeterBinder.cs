/*
 * Mirrors GameManager's combo meter onto a filled NGUI sprite in a child, updating on enable and
 * every frame.
 */
using UnityEngine;

public class GUIComboMeterBinder : MonoBehaviour
{
    private UIFilledSprite nguiScript;
    private UISlider sliderScript;
    private UIWidget widgetScript;

    public UISprite foregroundObject;
    public GameManager _gameMgr;

    void Awake()
    {
        nguiScript = GetComponentInChildren<UIFilledSprite>();

        // Each missing component stops the lookup, leaving the ones after it unset.
        if (!nguiScript)
        {
            Debug.Log("warning: couldn't find UIFilledSprite script for ComboMeter");
            return;
        }

        sliderScript = GetComponent<UISlider>();

        if (!sliderScript)
        {
            Debug.Log("warning: couldn't find UISlider script for ComboMeter");
            return;
        }

        widgetScript = sliderScript.foreground.GetComponent<UIWidget>();

        if (!widgetScript)
        {
            Debug.Log("warning: couldn't find UIWidget script for ComboMeter");
            return;
        }
    }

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
        // The meter runs from 1 to 100, so 25 gives 0.25.
        float val = _gameMgr.ComboMeter / 100f;
        nguiScript.fillAmount = val;
        // The fill that remains is 1 − val, so at meter 25 the sprite shows 0.75 and shrinks as
        // the combo grows.
        nguiScript.fillAmount = 1 - val;
    }
}
