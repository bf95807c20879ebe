// Stand-in for NGUI 2.x controls (UISlider, UIScrollBar, UICheckbox, UIButton, UIInput): hold the values the game reads and writes.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	float mValue = 1f;

	public float sliderValue { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
}

public class UIScrollBar : MonoBehaviour
{
	float mValue;

	public float scrollValue { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
}

public class UICheckbox : MonoBehaviour
{
	public bool isChecked;

	// A click flips the box before the other scripts on the object get the same click.
	void OnClick() { isChecked = !isChecked; }
}

public class UIButton : MonoBehaviour
{
}

public class UIInput : MonoBehaviour
{
	public UILabel label;
	public string defaultText;
}
