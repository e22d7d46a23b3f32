// Stand-in for NGUI's widgets (UIWidget, UILabel, UISprite, UIFilledSprite, UISlider): they keep
// the colour, text, fill and foreground that the scripts set; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public Color color = Color.white;
}

public class UILabel : UIWidget {
	public string text = string.Empty;
}

public class UISprite : UIWidget {
}

public class UIFilledSprite : UISprite {
	public float fillAmount = 1f;
}

public class UISlider : MonoBehaviour {
	public Transform foreground;
}
