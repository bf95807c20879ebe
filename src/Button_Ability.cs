/*
 * Handles clicks on the six ability buttons, telling them apart by object name. The first ability
 * is always equippable; each of the others can be bought once its XP level threshold is met, and
 * is equipped on later clicks. Ownership is the presence of a PlayerPrefs key named after the
 * ability. OnClick sets price before calling BuyAbility, and EquipAbility opens the confirmation
 * panel after OnClick writes the chosen ability into UIManager.
 */
using UnityEngine;

public class Button_Ability : MonoBehaviour
{
	/// <summary>
	/// Coin cost of the pending purchase, meaningful only right after OnClick assigns it.
	/// </summary>
	int price;
	public GameObject labelLevelGO;
	public GameObject[] labelAbility;
	public GameObject menuCoinLabel;

	void OnClick()
	{
		switch(this.gameObject.name)
		{
			case "Button_Ability1":
				UIManager.instance.abilitySetLabel.text = Localization.instance.Get("ability1");
				UIManager.instance.newAbility = "Protection";
				EquipAbility();
				break;
			case "Button_Ability2":
				// Below level 3 without the key, the click does nothing; buying and equipping take
				// separate clicks, so a purchase does not equip.
				if(XPManager.instance.level >= 3 && !PlayerPrefs.HasKey("FrenziedBlade"))
				{
					price = 250;
					BuyAbility();
				}
				else if(PlayerPrefs.HasKey("FrenziedBlade"))
				{
					UIManager.instance.abilitySetLabel.text = Localization.instance.Get("ability3");
					UIManager.instance.newAbility = "FrenziedBlade";
					EquipAbility();
				}
				break;
			case "Button_Ability3":
				if(XPManager.instance.level >= 5 && !PlayerPrefs.HasKey("KingOfThieves"))
				{
					price = 500;
					BuyAbility();
				}
				else if(PlayerPrefs.HasKey("KingOfThieves"))
				{
					UIManager.instance.abilitySetLabel.text = Localization.instance.Get("ability7");
					UIManager.instance.newAbility = "KingOfThieves";
					EquipAbility();
				}
				break;
			case "Button_Ability4":
				if(XPManager.instance.level >= 7 && !PlayerPrefs.HasKey("SwiftRunner"))
				{
					price = 1000;
					BuyAbility();
				}
				else if(PlayerPrefs.HasKey("SwiftRunner"))
				{
					UIManager.instance.abilitySetLabel.text = Localization.instance.Get("ability5");
					UIManager.instance.newAbility = "SwiftRunner";
					EquipAbility();
				}
				break;
			case "Button_Ability5":
				if(XPManager.instance.level >= 9 && !PlayerPrefs.HasKey("FavorOfGods"))
				{
					price = 5000;
					BuyAbility();
				}
				else if(PlayerPrefs.HasKey("FavorOfGods"))
				{
					UIManager.instance.abilitySetLabel.text = Localization.instance.Get("ability9");
					UIManager.instance.newAbility = "FavorOfGods";
					EquipAbility();
				}
				break;
			case "Button_Ability6":
				if(XPManager.instance.level >= 10 && !PlayerPrefs.HasKey("Faedora"))
				{
					price = 10000;
					BuyAbility();
				}
				else if(PlayerPrefs.HasKey("Faedora"))
				{
					UIManager.instance.abilitySetLabel.text = Localization.instance.Get("ability11");
					UIManager.instance.newAbility = "Faedora";
					EquipAbility();
				}
				break;
		}
	}

	/// <summary>
	/// A purchase is allowed when coins equal the price: for example, 250 coins buying the level-3
	/// ability leaves 0, which is saved under CoinTotal at once.
	/// </summary>
	void BuyAbility()
	{
		if(CoinManager.instance.coinTotal >= price)
		{
			CoinManager.instance.coinTotal = CoinManager.instance.coinTotal - price;
			PlayerPrefs.SetInt("CoinTotal", CoinManager.instance.coinTotal);
			AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.coinsMenu);
			labelLevelGO.SetActive(false);
			foreach(GameObject label in labelAbility)
			{
				label.SetActive(true);
			}
			menuCoinLabel.GetComponent<UILabel>().text = CoinManager.instance.coinTotal.ToString();

			// Button_AbilityN maps to ability[N-1] and abilityBuyNowLabels[N-2]; for example,
			// Button_Ability4 uses ability[3] and abilityBuyNowLabels[2].
			switch(this.gameObject.name)
			{
				case "Button_Ability2":
					// The stored string value is not read in this class; only the HasKey checks in
					// OnClick depend on it.
					PlayerPrefs.SetString("FrenziedBlade", "FrenziedBlade");
					UIManager.instance.ability[1].text = Localization.instance.Get("ability14");
					UIManager.instance.abilityBuyNowLabels[0].text = null;
					break;
				case "Button_Ability3":
					PlayerPrefs.SetString("KingOfThieves", "KingOfThieves");
					UIManager.instance.ability[2].text = Localization.instance.Get("ability14");
					UIManager.instance.abilityBuyNowLabels[1].text = null;
					break;
				case "Button_Ability4":
					PlayerPrefs.SetString("SwiftRunner", "SwiftRunner");
					UIManager.instance.ability[3].text = Localization.instance.Get("ability14");
					UIManager.instance.abilityBuyNowLabels[2].text = null;
					break;
				case "Button_Ability5":
					PlayerPrefs.SetString("FavorOfGods", "FavorOfGods");
					UIManager.instance.ability[4].text = Localization.instance.Get("ability14");
					UIManager.instance.abilityBuyNowLabels[3].text = null;
					break;
				case "Button_Ability6":
					PlayerPrefs.SetString("Faedora", "Faedora");
					UIManager.instance.ability[5].text = Localization.instance.Get("ability14");
					UIManager.instance.abilityBuyNowLabels[4].text = null;
					break;
			}
		}
		else
		{
			
				// With too few coins, only a sound plays, and coins, keys and labels stay
				// unchanged.
				AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.needMoreCoin);
		}
	}

	/// <summary>
	/// Raises the ability camera's depth so it renders above other cameras, disables every ability
	/// button collider so those buttons ignore clicks while the set panel is open, and hides the
	/// view camera's parent object.
	/// </summary>
	void EquipAbility()
	{
		// Depth
		UIManager.instance.abilityCam.depth = 2f;
		// Colliders
		foreach(Collider collider in UIManager.instance.abilityButtonColliders)
			collider.enabled = false;
		// Back Panel
		UIManager.instance.abilitySetPanel.SetActive(true);
		// Untoggle
		UIManager.instance.abilityViewCam.transform.parent.gameObject.SetActive(false);
	}
}
