/*
 * Hides the stat label and its background whenever the object is enabled, then shows both only
 * while OnPress reports it held down.
 */
using UnityEngine;

public class StatsHover : MonoBehaviour
{
	public UISprite statMessageBG;

	public UILabel statLabel;

	private void OnEnable()
	{
		this.statLabel.enabled = false;
		this.statMessageBG.enabled = false;
	}

	private void OnPress(bool isDown)
	{
		if (isDown)
		{
			this.statLabel.enabled = true;
			this.statMessageBG.enabled = true;
		}
		else
		{
			this.statLabel.enabled = false;
			this.statMessageBG.enabled = false;
		}
	}
}
