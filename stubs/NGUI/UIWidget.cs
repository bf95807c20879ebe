// Stand-in for NGUI 2.x widgets (UIWidget, UILabel, UISprite, UITexture): tinted, text and sprite-name holders; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
}

public class UILabel : UIWidget
{
	public string text = "";
	public UIFont font;
}

public class UISprite : UIWidget
{
	public string spriteName;

	// Sizing the sprite to its image has no effect without a renderer.
	public void MakePixelPerfect() { }
}

public class UITexture : UIWidget
{
}
