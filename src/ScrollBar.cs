/*
 * Keeps a scroll bar in step with a scrolled panel by turning this object's local y position into
 * a stepped scrollValue each frame. Start reads the grandparent object's name, and Update uses it
 * to pick one of three threshold tables: abilities, challenges or store. Within a table the bands
 * do not overlap, so at most one assignment matches a given y.
 */
using UnityEngine;

public class ScrollBar : MonoBehaviour
{
	/// <summary>
	/// Receives the stepped value; its scrollValue is overwritten every frame while a table
	/// applies.
	/// </summary>
	public UIScrollBar scrollBar;
	private float range;
	/// <summary>
	/// Grandparent name, read once in Start; a name other than the three handled leaves the scroll
	/// bar untouched.
	/// </summary>
	private string ui;
	
	void Start()
	{
		ui = transform.parent.transform.parent.name;
	}
	
	void Update()
	{
		// for ability
		if (ui == "UI_Abilities")
		{
			if (!UIManager.instance.is1136x640)
			{
				// The y is scaled to a fraction before banding, and bands 0.066 wide map to steps
				// of 0.2. For example, y = 2500 gives 2500 / 2830 ≈ 0.883, which falls in
				// 0.868–0.934 and yields 0.8.
				range = transform.localPosition.y/2830;
				if (range >= 0.934f)
				{
					scrollBar.scrollValue = 1.0f;
				}
				if (range >= 0.868f && range < 0.934f)
				{
					scrollBar.scrollValue = 0.8f;
				}
				if (range >= 0.802f && range < 0.868f)
				{
					scrollBar.scrollValue = 0.6f;
				}
				if (range >= 0.736f && range < 0.802f)
				{
					scrollBar.scrollValue = 0.4f;
				}
				if (range >= 0.663f && range < 0.736f)
				{
					scrollBar.scrollValue = 0.2f;
				}
				if (range < 0.663f)
				{
					scrollBar.scrollValue = 0.0f;
				}
			}
			else
			{
				// Same bands as above, but divided by 2700 when is1136x640 is set, so a given y
				// reads as a larger fraction.
				range = transform.localPosition.y/2700;
				if (range >= 0.934f)
				{
					scrollBar.scrollValue = 1.0f;
				}
				if (range >= 0.868f && range < 0.934f)
				{
					scrollBar.scrollValue = 0.8f;
				}
				if (range >= 0.802f && range < 0.868f)
				{
					scrollBar.scrollValue = 0.6f;
				}
				if (range >= 0.736f && range < 0.802f)
				{
					scrollBar.scrollValue = 0.4f;
				}
				if (range >= 0.663f && range < 0.736f)
				{
					scrollBar.scrollValue = 0.2f;
				}
				if (range < 0.663f)
				{
					scrollBar.scrollValue = 0.0f;
				}					
			}
		}		
		
		// for challenges
		if (ui == "UI_Challenges")
		{
			// Raw y is banded directly: 184-unit bands from 1988 up to 5116 step the value by
			// 0.055, from 0.065 to 0.945, with 1.0 above and 0 below. For example, y = 3000 falls
			// in 2908–3092 and gives 0.34.
			range = transform.localPosition.y;
			if (range >= 5116)
			{
				scrollBar.scrollValue = 1.0f;
			}
			if (range >= 4932 && range < 5116)
			{
				scrollBar.scrollValue = 0.945f;
			}
			if (range >= 4748 && range < 4932)
			{
				scrollBar.scrollValue = 0.89f;
			}
			if (range >= 4564 && range < 4748)
			{
				scrollBar.scrollValue = 0.835f;
			}
			if (range >= 4380 && range < 4564)
			{
				scrollBar.scrollValue = 0.78f;
			}
			if (range >= 4196 && range < 4380)
			{
				scrollBar.scrollValue = 0.725f;
			}
			if (range >= 4012 && range < 4196)
			{
				scrollBar.scrollValue = 0.67f;
			}
			if (range >= 3828 && range < 4012)
			{
				scrollBar.scrollValue = 0.615f;
			}
			if (range >= 3644 && range < 3828)
			{
				scrollBar.scrollValue = 0.56f;
			}
			if (range >= 3460 && range < 3644)
			{
				scrollBar.scrollValue = 0.505f;
			}
			if (range >= 3276 && range < 3460)
			{
				scrollBar.scrollValue = 0.45f;
			}
			if (range >= 3092 && range < 3276)
			{
				scrollBar.scrollValue = 0.395f;
			}
			if (range >= 2908 && range < 3092)
			{
				scrollBar.scrollValue = 0.34f;
			}
			if (range >= 2724 && range < 2908)
			{
				scrollBar.scrollValue = 0.285f;
			}
			if (range >= 2540 && range < 2724)
			{
				scrollBar.scrollValue = 0.23f;
			}
			if (range >= 2356 && range < 2540)
			{
				scrollBar.scrollValue = 0.175f;
			}
			if (range >= 2172 && range < 2356)
			{
				scrollBar.scrollValue = 0.12f;
			}
			if (range >= 1988 && range < 2172)
			{
				scrollBar.scrollValue = 0.065f;
			}
			if (range < 1988)
			{
				scrollBar.scrollValue = 0.0f;
			}				
		}	
		
		// for store
		if (ui == "UI_Store")
		{
			// The table follows whichever store asset page is active; if neither is, scrollValue
			// keeps its last value.
			if (UIManager.instance.storeAssets[0].gameObject.activeSelf)
			{
				// 150-unit bands from 1950 to 4800 step by 0.05; y = 3320 lies in 3300–3450 and
				// gives 0.5.
				range = transform.localPosition.y;
				if (range >= 4800)
				{
					scrollBar.scrollValue = 1.0f;
				}
				if (range >= 4650 && range < 4800)
				{
					scrollBar.scrollValue = 0.95f;
				}
				if (range >= 4500 && range < 4650)
				{
					scrollBar.scrollValue = 0.9f;
				}
				if (range >= 4350 && range < 4500)
				{
					scrollBar.scrollValue = 0.85f;
				}
				if (range >= 4200 && range < 4350)
				{
					scrollBar.scrollValue = 0.8f;
				}
				if (range >= 4050 && range < 4200)
				{
					scrollBar.scrollValue = 0.75f;
				}
				if (range >= 3900 && range < 4050)
				{
					scrollBar.scrollValue = 0.7f;
				}
				if (range >= 3750 && range < 3900)
				{
					scrollBar.scrollValue = 0.65f;
				}
				if (range >= 3600 && range < 3750)
				{
					scrollBar.scrollValue = 0.6f;
				}
				if (range >= 3450 && range < 3600)
				{
					scrollBar.scrollValue = 0.55f;
				}
				if (range >= 3300 && range < 3450)
				{
					scrollBar.scrollValue = 0.5f;
				}
				if (range >= 3150 && range < 3300)
				{
					scrollBar.scrollValue = 0.45f;
				}
				if (range >= 3000 && range < 3150)
				{
					scrollBar.scrollValue = 0.4f;
				}
				if (range >= 2850 && range < 3000)
				{
					scrollBar.scrollValue = 0.35f;
				}
				if (range >= 2700 && range < 2850)
				{
					scrollBar.scrollValue = 0.3f;
				}
				if (range >= 2550 && range < 2700)
				{
					scrollBar.scrollValue = 0.25f;
				}
				if (range >= 2400 && range < 2550)
				{
					scrollBar.scrollValue = 0.2f;
				}
				if (range >= 2250 && range < 2400)
				{
					scrollBar.scrollValue = 0.15f;
				}
				if (range >= 2100 && range < 2250)
				{
					scrollBar.scrollValue = 0.1f;
				}
				if (range >= 1950 && range < 2100)
				{
					scrollBar.scrollValue = 0.05f;
				}
				if (range < 1950)
				{
					scrollBar.scrollValue = 0f;
				}							
			}
			else if (UIManager.instance.storeAssets[1].gameObject.activeSelf)
			{
				// A much shorter scroll: 50-unit bands from 4250 to 4450 step by 0.2, so y = 4420
				// gives 0.8.
				range = transform.localPosition.y;
				if (range >= 4450)
				{
					scrollBar.scrollValue = 1.0f;
				}
				if (range >= 4400 && range < 4450)
				{
					scrollBar.scrollValue = 0.8f;
				}
				if (range >= 4350 && range < 4400)
				{
					scrollBar.scrollValue = 0.6f;
				}
				if (range >= 4300 && range < 4350)
				{
					scrollBar.scrollValue = 0.4f;
				}
				if (range >= 4250 && range < 4300)
				{
					scrollBar.scrollValue = 0.2f;
				}
				if (range < 4250)
				{
					scrollBar.scrollValue = 0.0f;
				}					
			}		
		}
	}
}
