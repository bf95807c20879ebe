/*
 * Runs the armor screen's three buttons (equip or buy, previous tier, next tier) for whichever of
 * the two players GameManager reports as active. OnClick chooses its branch from the GameObject's
 * name. The arrow branches move UIManager's per-player tier counter between 0 and 2 and redraw the
 * stat, title, price and lock widgets for the newly shown tier. The equip branch works on the tier
 * the counter points at. If the player owns it and meets its XP level, it activates that armor,
 * persists it as current and writes the rage multiplier and life into PlayerPrefs. If the player
 * meets the level but doesn't own it, it goes through BuyArmor and DeterminePurchase instead. All
 * state that outlives the screen lives in PlayerPrefs keys and in the UIManager, CoinManager and
 * RageManager singletons.
 */
using UnityEngine;

public class Button_ArmorIcon : MonoBehaviour {

	/// <summary>
	/// Copied from the GameObject's name in Start and matched in OnClick against
	/// "Button_Buy_Equip", "Button_Left" and "Button_Right". The same component serves all three
	/// buttons, and an object with any other name does nothing on click.
	/// </summary>
	private string buttonName;

	public GameObject button_Buy_Equip;
	/// <summary>
	/// Text label on the second child (index 1) of the buy/equip button. It shows the localized
	/// text for key armor14 when the shown tier is owned and char2 when it still has to be bought.
	/// </summary>
	private UILabel childLabel;
	public GameObject armorTitle;

	public GameObject labelLevelGO;
	/// <summary>
	/// Line under the title. It holds either the price text, the level-requirement text, the
	/// weapon17 text when the shown tier is the saved current armor, or null when the tier is owned
	/// but not equipped.
	/// </summary>
	private UILabel labelLevel;

	public GameObject coinPopUp;

	/// <summary>
	/// Written by BuyArmor immediately before DeterminePurchase reads it, so it only ever holds
	/// 1000 or 10000 during a purchase.
	/// </summary>
	private int price;

	/// <summary>
	/// Two stat readouts derived from the same tables the equip branch writes. Index 0 equals the
	/// Life value and index 1 equals the rage multiplier minus one. For example, tier 1 at stored
	/// level 1 gives life 3 and multiplier 3, shown as "3" and "2".
	/// </summary>
	public GameObject[] statLabel;
	public GameObject menuCoinLabel;

	/// <summary>
	/// Six preview icons indexed by player and tier: 0–2 are Sting's tiers 0–2 and 3–5 are
	/// Lioness's tiers 0–2, as the equip branch uses them.
	/// </summary>
	public GameObject[] playerIconGO;

	/// <summary>
	/// Caches the name and labels once, so OnClick relies on Start having run first. childLabel
	/// assumes button_Buy_Equip has at least two children.
	/// </summary>
	void Start () {
		buttonName = gameObject.name;
		childLabel = button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>();

		if(labelLevelGO != null){
			labelLevel = labelLevelGO.GetComponent<UILabel>();
		}
	}

	/// <summary>
	/// Prices the tier the active player's counter points at: 1000 for tier 1 and 10000 for tier 2.
	/// Tier 0 (or any other counter value) matches no case, so no purchase is attempted. Example:
	/// Sting with armorCountSting 2 sets price 10000 and calls DeterminePurchase. A player name
	/// other than the two checked does nothing.
	/// </summary>
	void BuyArmor(){
		if(GameManager.instance.activePlayer == "Sting"){
			switch (UIManager.instance.armorCountSting)
			{
			case 1:
				price = 1000;
				DeterminePurchase();
				break;
			case 2:
				price = 10000;
				DeterminePurchase();
				break;
			}
		}else if(GameManager.instance.activePlayer == "Lioness"){
			switch (UIManager.instance.armorCountLioness)
			{
			case 1:
				price = 1000;
				DeterminePurchase();
				break;
			case 2:
				price = 10000;
				DeterminePurchase();
				break;
			}
		}
	}

	/// <summary>
	/// Completes or refuses a purchase at the current price. A purchase only records ownership and
	/// does not equip. The next equip click then finds the Armor_&lt;player&gt;&lt;tier&gt; key and
	/// takes the equip path. Example: coinTotal 12000, price 10000 leaves 2000, which is stored
	/// under CoinTotal and shown in menuCoinLabel.
	/// </summary>
	void DeterminePurchase(){
		if(CoinManager.instance.coinTotal >= price){
			CoinManager.instance.coinTotal -= price;
			PlayerPrefs.SetInt("CoinTotal", CoinManager.instance.coinTotal);
			// Switches the button text to the owned-state text so the next click reads as equip
			// rather than buy.
			childLabel.text = Localization.instance.Get("armor14");
			AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.coinsMenu);

			// Builds the ownership key from the player name and tier, e.g. "Armor_Lioness1". This
			// must match the literal keys OnClick checks with HasKey, or owned armor would keep
			// being offered for sale. Only the key's existence is checked; the stored 1 itself is
			// never read here.
			if(GameManager.instance.activePlayer == "Sting"){
				PlayerPrefs.SetInt("Armor_" + GameManager.instance.activePlayer + UIManager.instance.armorCountSting, 1);
			}else if(GameManager.instance.activePlayer == "Lioness"){
				PlayerPrefs.SetInt("Armor_" + GameManager.instance.activePlayer + UIManager.instance.armorCountLioness, 1);
			}

			// Clears the price text now that the tier is owned but not yet equipped.
			labelLevel.text = null;
			menuCoinLabel.GetComponent<UILabel>().text = CoinManager.instance.coinTotal.ToString();
			//Start Taunt
			foreach(GameObject playerIcon in playerIconGO){
				// Every active icon plays its taunt coroutines by name, so the icon for the
				// just-bought tier reacts without this method knowing its index.
				if(playerIcon.activeSelf){
					playerIcon.GetComponent<IconAnimation_Idle>().StartCoroutine("Taunt");
					playerIcon.GetComponent<IconAnimation_Idle>().StartCoroutine("PlayerAudio");
				}
			}
			//Challenges
			ChallengesManager.instance.Initialize();
			// Runs after Initialize on the same manager, in that order, each time a purchase
			// succeeds.
			ChallengesManager.instance.UpdateArmorAndWeapons();
		}else{
			// Not enough coins: nothing is deducted or saved, and the popup is shown only if one
			// is assigned.
			if(coinPopUp != null){
				NGUITools.SetActive(coinPopUp, true);
			}
		}
	}
		
	/// <summary>
	/// Called by the UI when this object is clicked. The outer switch picks the button role from
	/// buttonName, and each role then branches on the active player name and that player's tier
	/// counter.
	/// </summary>
	void OnClick () {	
		switch (buttonName) {
		// Equip/buy for the tier currently shown. Tier 0 has no level or ownership gate. Tiers 1
		// and 2 need XP level 5 and 10 respectively and either equip (if owned) or go to BuyArmor
		// (if not).
		case "Button_Buy_Equip":
			if(GameManager.instance.activePlayer == "Sting"){
				switch(UIManager.instance.armorCountSting){
				case 0:
					// Turns off every armor object except the chosen one, then turns the chosen
					// one on. The ReferenceEquals skip avoids toggling it off and back on.
					foreach (GameObject playerArmor in UIManager.instance.playerArmorS){
						if(!ReferenceEquals(UIManager.instance.playerArmorS[0], playerArmor)){
							playerArmor.SetActive(false);
						}
					}
					UIManager.instance.playerArmorS[0].SetActive(true);
					AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.equipSound);

					//Start Taunt
					playerIconGO[0].GetComponent<IconAnimation_Idle>().StartCoroutine("Taunt");
					playerIconGO[0].GetComponent<IconAnimation_Idle>().StartCoroutine("PlayerAudio");
					
					// Persists the chosen tier. The arrow branches later compare this value with
					// the shown tier to decide whether labelLevel shows the weapon17 text.
					PlayerPrefs.SetInt("CurrentArmor_Sting", 0);
					labelLevel.text = Localization.instance.Get("weapon17");

					// Rage and life per tier t follow one pattern. With no stored upgrade level:
					// multiplier t+1, life 2t+1. At level 1: multiplier t+2, life 2t+1. At level
					// 2: multiplier t+2, life 2t+2. Tier 0 here gives 1/1, 2/1 and 2/2. A stored
					// level other than 1 or 2 matches no case and leaves both values untouched.
					if(!PlayerPrefs.HasKey("Armor0Level_Sting")){
						RageManager.instance.rageMultiplier = 1;
						PlayerPrefs.SetInt("RageMultiplier_Sting", 1);

						PlayerPrefs.SetInt("Life_Sting", 1);
					}else{
						switch (PlayerPrefs.GetInt("Armor0Level_Sting")) {
						case 1:
							RageManager.instance.rageMultiplier = 2;
							PlayerPrefs.SetInt("RageMultiplier_Sting", 2);

							PlayerPrefs.SetInt("Life_Sting", 1);
							break;
						case 2:
							RageManager.instance.rageMultiplier = 2;
							PlayerPrefs.SetInt("RageMultiplier_Sting", 2);

							PlayerPrefs.SetInt("Life_Sting", 2);
							break;
						}
					}

					break;
				case 1:
					// Equips tier 1 only when the level requirement is met and the ownership key
					// written by DeterminePurchase exists.
					if(XPManager.instance.level >= 5 && PlayerPrefs.HasKey("Armor_Sting1")){
						foreach (GameObject playerArmor in UIManager.instance.playerArmorS){
							if(!ReferenceEquals(UIManager.instance.playerArmorS[1], playerArmor)){
								playerArmor.SetActive(false);
							}
						}					
						UIManager.instance.playerArmorS[1].SetActive(true);
						PlayerPrefs.SetInt("CurrentArmor_Sting", 1);
						AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.equipSound);

						//Start Taunt
						playerIconGO[1].GetComponent<IconAnimation_Idle>().StartCoroutine("Taunt");
						playerIconGO[1].GetComponent<IconAnimation_Idle>().StartCoroutine("PlayerAudio");

						labelLevel.text = Localization.instance.Get("weapon17");

						if(!PlayerPrefs.HasKey("Armor1Level_Sting")){
							RageManager.instance.rageMultiplier = 2;
							PlayerPrefs.SetInt("RageMultiplier_Sting", 2);

							PlayerPrefs.SetInt("Life_Sting", 3);
						}else{
							switch (PlayerPrefs.GetInt("Armor1Level_Sting")) {
							case 1:
								RageManager.instance.rageMultiplier = 3;
								PlayerPrefs.SetInt("RageMultiplier_Sting", 3);

								PlayerPrefs.SetInt("Life_Sting", 3);
								break;
							case 2:
								RageManager.instance.rageMultiplier = 3;
								PlayerPrefs.SetInt("RageMultiplier_Sting", 3);

								PlayerPrefs.SetInt("Life_Sting", 4);
								break;
							}
						}
					}else if(XPManager.instance.level >= 5 && !PlayerPrefs.HasKey("Armor_Sting1")){
						// Level met but not owned: attempt the 1000-coin purchase. Below level 5
						// neither branch runs and the click changes no armor.
						BuyArmor();
					}
					break;
				case 2:
					// Tier 2 uses the same logic as tier 1, with level 10, key Armor_Sting2 and
					// the 10000-coin price.
					if(XPManager.instance.level >= 10 && PlayerPrefs.HasKey("Armor_Sting2")){
						foreach (GameObject playerArmor in UIManager.instance.playerArmorS){
							if(!ReferenceEquals(UIManager.instance.playerArmorS[2], playerArmor)){
								playerArmor.SetActive(false);
							}
						}
						UIManager.instance.playerArmorS[2].SetActive(true);
						AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.equipSound);

						//Start Taunt
						playerIconGO[2].GetComponent<IconAnimation_Idle>().StartCoroutine("Taunt");
						playerIconGO[2].GetComponent<IconAnimation_Idle>().StartCoroutine("PlayerAudio");

						PlayerPrefs.SetInt("CurrentArmor_Sting", 2);
						labelLevel.text = Localization.instance.Get("weapon17");

						if(!PlayerPrefs.HasKey("Armor2Level_Sting")){
							RageManager.instance.rageMultiplier = 3;
							PlayerPrefs.SetInt("RageMultiplier_Sting", 3);

							PlayerPrefs.SetInt("Life_Sting", 5);
						}else{
							switch (PlayerPrefs.GetInt("Armor2Level_Sting")) {
							case 1:
								RageManager.instance.rageMultiplier = 4;
								PlayerPrefs.SetInt("RageMultiplier_Sting", 4);

								PlayerPrefs.SetInt("Life_Sting", 5);
								break;
							case 2:
								RageManager.instance.rageMultiplier = 4;
								PlayerPrefs.SetInt("RageMultiplier_Sting", 4);

								PlayerPrefs.SetInt("Life_Sting", 6);
								break;
							}
						}
					}else if(XPManager.instance.level >= 10 && !PlayerPrefs.HasKey("Armor_Sting2")){
						BuyArmor();
					}
					break;
				}
				// These three calls run after every equip click for this player, including clicks
				// that only bought, were refused or were level-locked. When something was
				// equipped, they come after the Life and RageMultiplier values are written above.
				Player_Life.instance.ResetLife();
				Player_Controller.instance.CacheAnimations();
				UIManager.instance.EquipCurrentWeapon();
			}else if(GameManager.instance.activePlayer == "Lioness"){
				// Mirrors the Sting branch with Lioness keys, playerArmorL, and icons 3–5. The
				// rage and life tables are identical.
				switch(UIManager.instance.armorCountLioness){
				case 0:
					foreach (GameObject playerArmor in UIManager.instance.playerArmorL){
						if(!ReferenceEquals(UIManager.instance.playerArmorL[0], playerArmor)){
							playerArmor.SetActive(false);
						}
					}
					UIManager.instance.playerArmorL[0].SetActive(true);
					AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.equipSound);

					//Start Taunt
					playerIconGO[3].GetComponent<IconAnimation_Idle>().StartCoroutine("Taunt");
					playerIconGO[3].GetComponent<IconAnimation_Idle>().StartCoroutine("PlayerAudio");

					PlayerPrefs.SetInt("CurrentArmor_Lioness", 0);
					labelLevel.text = Localization.instance.Get("weapon17");

					if(!PlayerPrefs.HasKey("Armor0Level_Lioness")){
						RageManager.instance.rageMultiplier = 1;
						PlayerPrefs.SetInt("RageMultiplier_Lioness", 1);

						PlayerPrefs.SetInt("Life_Lioness", 1);
					}else{
						switch (PlayerPrefs.GetInt("Armor0Level_Lioness")) {
						case 1:
							RageManager.instance.rageMultiplier = 2;
							PlayerPrefs.SetInt("RageMultiplier_Lioness", 2);

							PlayerPrefs.SetInt("Life_Lioness", 1);
							break;
						case 2:
							RageManager.instance.rageMultiplier = 2;
							PlayerPrefs.SetInt("RageMultiplier_Lioness", 2);

							PlayerPrefs.SetInt("Life_Lioness", 2);
							break;
						}
					}

					break;
				case 1:
					if(XPManager.instance.level >= 5 && PlayerPrefs.HasKey("Armor_Lioness1")){
						foreach (GameObject playerArmor in UIManager.instance.playerArmorL){
							if(!ReferenceEquals(UIManager.instance.playerArmorL[1], playerArmor)){
								playerArmor.SetActive(false);
							}
						}					
						UIManager.instance.playerArmorL[1].SetActive(true);
						PlayerPrefs.SetInt("CurrentArmor_Lioness", 1);
						AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.equipSound);

						//Start Taunt
						playerIconGO[4].GetComponent<IconAnimation_Idle>().StartCoroutine("Taunt");
						playerIconGO[4].GetComponent<IconAnimation_Idle>().StartCoroutine("PlayerAudio");

						labelLevel.text = Localization.instance.Get("weapon17");

						if(!PlayerPrefs.HasKey("Armor1Level_Lioness")){
							RageManager.instance.rageMultiplier = 2;
							PlayerPrefs.SetInt("RageMultiplier_Lioness", 2);

							PlayerPrefs.SetInt("Life_Lioness", 3);
						}else{
							switch (PlayerPrefs.GetInt("Armor1Level_Lioness")) {
							case 1:
								RageManager.instance.rageMultiplier = 3;
								PlayerPrefs.SetInt("RageMultiplier_Lioness", 3);

								PlayerPrefs.SetInt("Life_Lioness", 3);
								break;
							case 2:
								RageManager.instance.rageMultiplier = 3;
								PlayerPrefs.SetInt("RageMultiplier_Lioness", 3);

								PlayerPrefs.SetInt("Life_Lioness", 4);
								break;
							}
						}
					}else if(XPManager.instance.level >= 5 && !PlayerPrefs.HasKey("Armor_Lioness1")){
						BuyArmor();
					}
					break;
				case 2:
					if(XPManager.instance.level >= 10 && PlayerPrefs.HasKey("Armor_Lioness2")){
						foreach (GameObject playerArmor in UIManager.instance.playerArmorL){
							if(!ReferenceEquals(UIManager.instance.playerArmorL[2], playerArmor)){
								playerArmor.SetActive(false);
							}
						}
						UIManager.instance.playerArmorL[2].SetActive(true);
						AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.equipSound);

						//Start Taunt
						playerIconGO[5].GetComponent<IconAnimation_Idle>().StartCoroutine("Taunt");
						playerIconGO[5].GetComponent<IconAnimation_Idle>().StartCoroutine("PlayerAudio");

						PlayerPrefs.SetInt("CurrentArmor_Lioness", 2);
						labelLevel.text = Localization.instance.Get("weapon17");

						if(!PlayerPrefs.HasKey("Armor2Level_Lioness")){
							RageManager.instance.rageMultiplier = 3;
							PlayerPrefs.SetInt("RageMultiplier_Lioness", 3);

							PlayerPrefs.SetInt("Life_Lioness", 5);
						}else{
							switch (PlayerPrefs.GetInt("Armor2Level_Lioness")) {
							case 1:
								RageManager.instance.rageMultiplier = 4;
								PlayerPrefs.SetInt("RageMultiplier_Lioness", 4);

								PlayerPrefs.SetInt("Life_Lioness", 5);
								break;
							case 2:
								RageManager.instance.rageMultiplier = 4;
								PlayerPrefs.SetInt("RageMultiplier_Lioness", 4);

								PlayerPrefs.SetInt("Life_Lioness", 6);
								break;
							}
						}

					}else if(XPManager.instance.level >= 10 && !PlayerPrefs.HasKey("Armor_Lioness2")){
						BuyArmor();
					}
					break;
				}
				Player_Life.instance.ResetLife();
				Player_Controller.instance.CacheAnimations();
				UIManager.instance.EquipCurrentWeapon();
			}
			break;
		// Steps the shown tier down by one. Counter 0 matches no case, so the left arrow does
		// nothing on the first tier. Both player branches decrement before redrawing, so the stat
		// and title refer to the new, lower tier.
		case "Button_Left":
			if(GameManager.instance.activePlayer == "Sting"){
				switch(UIManager.instance.armorCountSting){
				case 1:
					UIManager.instance.armorCountSting--;

					// GetInt returns 0 for a missing key, so a never-upgraded tier shows the
					// case-0 stats. Example: tier 0 with no stored level shows "1" and "0" (life
					// 1, multiplier 1).
					switch (PlayerPrefs.GetInt("Armor0Level_Sting")) {
					case 0:
						statLabel[0].GetComponent<UILabel>().text = "1";
						statLabel[1].GetComponent<UILabel>().text = "0";
						break;
					case 1:
						statLabel[0].GetComponent<UILabel>().text = "1";
						statLabel[1].GetComponent<UILabel>().text = "1";
						break;
					case 2:
						statLabel[0].GetComponent<UILabel>().text = "2";
						statLabel[1].GetComponent<UILabel>().text = "1";
						break;
					}

					// Tier 0 is never locked, so arriving on it always clears the lock and
					// re-enables both colliders.
					UIManager.instance.locks[0].SetActive(false);

					//Button State: Buy//Equip
					button_Buy_Equip.GetComponent<Collider>().enabled = true;
					UIManager.instance.armorUpgrades[10].GetComponent<Collider>().enabled = true;
					UIManager.instance.armorUpgrades[10].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;

					childLabel.text = Localization.instance.Get("armor14");

					UIManager.instance.iconArmor[0].SetActive(true);
					UIManager.instance.iconArmor[1].SetActive(false);

					//Set Title
					string tier0Title = Localization.instance.Get("armor15");
					// The title text is briefly written to labelLevel as well, but the check below
					// always overwrites it.
					labelLevel.text = tier0Title;
					armorTitle.GetComponent<UILabel>().text = tier0Title;

					// Shows the weapon17 text only if tier 0 is the saved current armor. Otherwise
					// the line is cleared.
					if(PlayerPrefs.GetInt("CurrentArmor_Sting") == 0){
						labelLevel.text = Localization.instance.Get("weapon17");
					}else{
						labelLevel.text = null;
					}
					break;
				case 2:
					UIManager.instance.armorCountSting--;

					switch (PlayerPrefs.GetInt("Armor1Level_Sting")) {
					case 0:
						statLabel[0].GetComponent<UILabel>().text = "3";
						statLabel[1].GetComponent<UILabel>().text = "1";
						break;
					case 1:
						statLabel[0].GetComponent<UILabel>().text = "3";
						statLabel[1].GetComponent<UILabel>().text = "2";
						break;
					case 2:
						statLabel[0].GetComponent<UILabel>().text = "4";
						statLabel[1].GetComponent<UILabel>().text = "2";
						break;
					}

					UIManager.instance.iconArmor[1].SetActive(true);
					UIManager.instance.iconArmor[2].SetActive(false);

					//Set Title
					string tier1Title = Localization.instance.Get("armor16");
					labelLevel.text = tier1Title;
					armorTitle.GetComponent<UILabel>().text = tier1Title;

					// Arriving on tier 1 re-applies the level-5 gate. This is needed because the
					// right arrow from tier 0 or the left arrow from tier 2 can land here with
					// either state left over.
					if(XPManager.instance.level >= 5){
						button_Buy_Equip.GetComponent<Collider>().enabled = true;

						UIManager.instance.armorUpgrades[10].GetComponent<Collider>().enabled = true;
						UIManager.instance.armorUpgrades[10].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;

						if (!PlayerPrefs.HasKey("Armor_Sting1")) {
							// The price is hard-coded in this text separately from BuyArmor.
							// Changing a tier's price means changing both places, and the same
							// holds for the 10000 text on tier 2.
							labelLevel.text = Localization.instance.Get("store6") + ": 1000 " + Localization.instance.Get("store76");
							childLabel.text = Localization.instance.Get("char2");
						} else {
							childLabel.text = Localization.instance.Get("armor14");
							if (PlayerPrefs.GetInt("CurrentArmor_Sting") == 1) {
								labelLevel.text = Localization.instance.Get("weapon17");
							} else {
								labelLevel.text = null;
							}
						}

						UIManager.instance.locks[0].SetActive(false);
					}else{
						// Locked: both equip colliders are disabled so no click can reach
						// BuyArmor, and the requirement text for key ability16 is shown.
						button_Buy_Equip.GetComponent<Collider>().enabled = false;
						UIManager.instance.armorUpgrades[10].GetComponent<Collider>().enabled = false;
						labelLevel.text = Localization.instance.Get("ability16");
						UIManager.instance.locks[0].SetActive(true);
					}
					break;
				}
			}else if(GameManager.instance.activePlayer == "Lioness"){
				switch(UIManager.instance.armorCountLioness){
				case 1:
					UIManager.instance.armorCountLioness--;

					switch (PlayerPrefs.GetInt("Armor0Level_Lioness")) {
					case 0:
						statLabel[0].GetComponent<UILabel>().text = "1";
						statLabel[1].GetComponent<UILabel>().text = "0";
						break;
					case 1:
						statLabel[0].GetComponent<UILabel>().text = "1";
						statLabel[1].GetComponent<UILabel>().text = "1";
						break;
					case 2:
						statLabel[0].GetComponent<UILabel>().text = "2";
						statLabel[1].GetComponent<UILabel>().text = "1";
						break;
					}

					UIManager.instance.locks[0].SetActive(false);

					//Button State: Buy//Equip
					button_Buy_Equip.GetComponent<Collider>().enabled = true;
					UIManager.instance.armorUpgrades[10].GetComponent<Collider>().enabled = true;
					UIManager.instance.armorUpgrades[10].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;

					childLabel.text = Localization.instance.Get("armor14");

					UIManager.instance.iconArmor[3].SetActive(true);
					UIManager.instance.iconArmor[4].SetActive(false);

					// Unlike the Sting branch, the title goes only to armorTitle. labelLevel is
					// set solely by the current-armor check below.
					armorTitle.GetComponent<UILabel>().text = Localization.instance.Get("armor1");

					if(PlayerPrefs.GetInt("CurrentArmor_Lioness") == 0){
						labelLevel.text = Localization.instance.Get("weapon17");
					}else{
						labelLevel.text = null;
					}
					break;
				case 2:
					UIManager.instance.armorCountLioness--;

					switch (PlayerPrefs.GetInt("Armor1Level_Lioness")) {
					case 0:
						statLabel[0].GetComponent<UILabel>().text = "3";
						statLabel[1].GetComponent<UILabel>().text = "1";
						break;
					case 1:
						statLabel[0].GetComponent<UILabel>().text = "3";
						statLabel[1].GetComponent<UILabel>().text = "2";
						break;
					case 2:
						statLabel[0].GetComponent<UILabel>().text = "4";
						statLabel[1].GetComponent<UILabel>().text = "2";
						break;
					}

					// Lioness's tier 1 uses iconArmor indices 4 and 5, offset by three from
					// Sting's, matching the playerIconGO layout.
					UIManager.instance.iconArmor[4].SetActive(true);
					UIManager.instance.iconArmor[5].SetActive(false);

					armorTitle.GetComponent<UILabel>().text = Localization.instance.Get("armor6");

					if(XPManager.instance.level >= 5){
						button_Buy_Equip.GetComponent<Collider>().enabled = true;

						UIManager.instance.armorUpgrades[10].GetComponent<Collider>().enabled = true;
						UIManager.instance.armorUpgrades[10].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;

						if (!PlayerPrefs.HasKey("Armor_Lioness1")) {
							labelLevel.text = Localization.instance.Get("store6") + ": 1000 " + Localization.instance.Get("store76");
							childLabel.text = Localization.instance.Get("char2");
						} else {
							childLabel.text = Localization.instance.Get("armor14");
							if (PlayerPrefs.GetInt("CurrentArmor_Lioness") == 1) {
								labelLevel.text = Localization.instance.Get("weapon17");
							} else {
								labelLevel.text = null;
							}
						}

						UIManager.instance.locks[0].SetActive(false);
					}else{
						button_Buy_Equip.GetComponent<Collider>().enabled = false;
						UIManager.instance.armorUpgrades[10].GetComponent<Collider>().enabled = false;
						labelLevel.text = Localization.instance.Get("ability16");
						UIManager.instance.locks[0].SetActive(true);
					}
					break;
				}
			}
			break;
		// Steps the shown tier up by one. Counter 2 matches no case, so the right arrow does
		// nothing on the last tier. The counter stays between 0 and 2 because only these two
		// arrows and their bounded cases change it here.
		case "Button_Right":
			if(GameManager.instance.activePlayer == "Sting"){
				switch(UIManager.instance.armorCountSting){
				case 0:
					UIManager.instance.armorCountSting++;

					// Stats for tier 1 at its stored level. Example: Armor1Level_Sting 2 shows "4"
					// and "2" (life 4, multiplier 3).
					switch (PlayerPrefs.GetInt("Armor1Level_Sting")) {
					case 0:
						statLabel[0].GetComponent<UILabel>().text = "3";
						statLabel[1].GetComponent<UILabel>().text = "1";
						break;
					case 1:
						statLabel[0].GetComponent<UILabel>().text = "3";
						statLabel[1].GetComponent<UILabel>().text = "2";
						break;
					case 2:
						statLabel[0].GetComponent<UILabel>().text = "4";
						statLabel[1].GetComponent<UILabel>().text = "2";
						break;
					}	
					
					UIManager.instance.iconArmor[0].SetActive(false);
					UIManager.instance.iconArmor[1].SetActive(true);

					armorTitle.GetComponent<UILabel>().text = Localization.instance.Get("armor16");

					// Same level-5 gate as the left-arrow path into tier 1, so both directions
					// leave tier 1 in the same visual state.
					if(XPManager.instance.level >= 5){
						button_Buy_Equip.GetComponent<Collider>().enabled = true;

						UIManager.instance.armorUpgrades[10].GetComponent<Collider>().enabled = true;
						UIManager.instance.armorUpgrades[10].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;

						if (!PlayerPrefs.HasKey("Armor_Sting1")) {
							labelLevel.text = Localization.instance.Get("store6") + ": 1000 " + Localization.instance.Get("store76");
							childLabel.text = Localization.instance.Get("char2");
						} else {
							childLabel.text = Localization.instance.Get("armor14");
							if (PlayerPrefs.GetInt("CurrentArmor_Sting") == 1) {
								labelLevel.text = Localization.instance.Get("weapon17");
							} else {
								labelLevel.text = null;
							}
						}

						UIManager.instance.locks[0].SetActive(false);
					}else{
						button_Buy_Equip.GetComponent<Collider>().enabled = false;
						UIManager.instance.armorUpgrades[10].GetComponent<Collider>().enabled = false;
						labelLevel.text = Localization.instance.Get("ability16");
						UIManager.instance.locks[0].SetActive(true);
					}
					break;
				case 1:
					UIManager.instance.armorCountSting++;

					switch (PlayerPrefs.GetInt("Armor2Level_Sting")) {
					case 0:
						statLabel[0].GetComponent<UILabel>().text = "5";
						statLabel[1].GetComponent<UILabel>().text = "2";
						break;
					case 1:
						statLabel[0].GetComponent<UILabel>().text = "5";
						statLabel[1].GetComponent<UILabel>().text = "3";
						break;
					case 2:
						statLabel[0].GetComponent<UILabel>().text = "6";
						statLabel[1].GetComponent<UILabel>().text = "3";
						break;
					}

					UIManager.instance.iconArmor[1].SetActive(false);
					UIManager.instance.iconArmor[2].SetActive(true);

					//Set Title
					armorTitle.GetComponent<UILabel>().text = Localization.instance.Get("armor17");

					// Tier 2 is gated at level 10 rather than 5, matching the equip branch's check
					// for this tier.
					if(XPManager.instance.level >= 10){
						button_Buy_Equip.GetComponent<Collider>().enabled = true;

						UIManager.instance.armorUpgrades[10].GetComponent<Collider>().enabled = true;
						UIManager.instance.armorUpgrades[10].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;

						if (!PlayerPrefs.HasKey("Armor_Sting2")) {
							labelLevel.text = Localization.instance.Get("store6") + ": 10000 " + Localization.instance.Get("store76");
							childLabel.text = Localization.instance.Get("char2");
						} else {
							childLabel.text = Localization.instance.Get("armor14");
							if (PlayerPrefs.GetInt("CurrentArmor_Sting") == 2) {
								labelLevel.text = Localization.instance.Get("weapon17");
							} else {
								labelLevel.text = null;
							}
						}
						
						UIManager.instance.locks[0].SetActive(false);
					}else{
						button_Buy_Equip.GetComponent<Collider>().enabled = false;
						UIManager.instance.armorUpgrades[10].GetComponent<Collider>().enabled = false;
						// Tier 2's lock shows the text for key ability19 instead of ability16, so
						// each level requirement has its own requirement text.
						labelLevel.text = Localization.instance.Get("ability19");
						UIManager.instance.locks[0].SetActive(true);
					}
					break;
				}
			}else if(GameManager.instance.activePlayer == "Lioness"){
				// Mirrors the Sting right-arrow branch with Lioness keys, iconArmor indices 3–5,
				// and titles armor6 and armor7.
				switch(UIManager.instance.armorCountLioness){
				case 0:
					UIManager.instance.armorCountLioness++;

					switch (PlayerPrefs.GetInt("Armor1Level_Lioness")) {
					case 0:
						statLabel[0].GetComponent<UILabel>().text = "3";
						statLabel[1].GetComponent<UILabel>().text = "1";
						break;
					case 1:
						statLabel[0].GetComponent<UILabel>().text = "3";
						statLabel[1].GetComponent<UILabel>().text = "2";
						break;
					case 2:
						statLabel[0].GetComponent<UILabel>().text = "4";
						statLabel[1].GetComponent<UILabel>().text = "2";
						break;
					}	

					UIManager.instance.iconArmor[3].SetActive(false);
					UIManager.instance.iconArmor[4].SetActive(true);

					armorTitle.GetComponent<UILabel>().text = Localization.instance.Get("armor6");

					if(XPManager.instance.level >= 5){
						button_Buy_Equip.GetComponent<Collider>().enabled = true;

						UIManager.instance.armorUpgrades[10].GetComponent<Collider>().enabled = true;
						UIManager.instance.armorUpgrades[10].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;

						if (!PlayerPrefs.HasKey("Armor_Lioness1")) {
							labelLevel.text = Localization.instance.Get("store6") + ": 1000 " + Localization.instance.Get("store76");
							childLabel.text = Localization.instance.Get("char2");
						} else {
							childLabel.text = Localization.instance.Get("armor14");
							if (PlayerPrefs.GetInt("CurrentArmor_Lioness") == 1) {
								labelLevel.text = Localization.instance.Get("weapon17");
							} else {
								labelLevel.text = null;
							}
						}

						UIManager.instance.locks[0].SetActive(false);
					}else{
						button_Buy_Equip.GetComponent<Collider>().enabled = false;
						UIManager.instance.armorUpgrades[10].GetComponent<Collider>().enabled = false;
						labelLevel.text = Localization.instance.Get("ability16");
						UIManager.instance.locks[0].SetActive(true);
					}
					break;
				case 1:
					UIManager.instance.armorCountLioness++;

					switch (PlayerPrefs.GetInt("Armor2Level_Lioness")) {
					case 0:
						statLabel[0].GetComponent<UILabel>().text = "5";
						statLabel[1].GetComponent<UILabel>().text = "2";
						break;
					case 1:
						statLabel[0].GetComponent<UILabel>().text = "5";
						statLabel[1].GetComponent<UILabel>().text = "3";
						break;
					case 2:
						statLabel[0].GetComponent<UILabel>().text = "6";
						statLabel[1].GetComponent<UILabel>().text = "3";
						break;
					}

					UIManager.instance.iconArmor[4].SetActive(false);
					UIManager.instance.iconArmor[5].SetActive(true);

					//Set Title
					armorTitle.GetComponent<UILabel>().text = Localization.instance.Get("armor7");

					// Lioness tier 2 applies the same level-10 gate and 10000 price text as
					// Sting's.
					if(XPManager.instance.level >= 10){
						button_Buy_Equip.GetComponent<Collider>().enabled = true;

						UIManager.instance.armorUpgrades[10].GetComponent<Collider>().enabled = true;
						UIManager.instance.armorUpgrades[10].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;

						if (!PlayerPrefs.HasKey("Armor_Lioness2")) {
							labelLevel.text = Localization.instance.Get("store6") + ": 10000 " + Localization.instance.Get("store76");
							childLabel.text = Localization.instance.Get("char2");
						} else {
							childLabel.text = Localization.instance.Get("armor14");
							if (PlayerPrefs.GetInt("CurrentArmor_Lioness") == 2) {
								labelLevel.text = Localization.instance.Get("weapon17");
							} else {
								labelLevel.text = null;
							}
						}
						
						UIManager.instance.locks[0].SetActive(false);
					}else{
						button_Buy_Equip.GetComponent<Collider>().enabled = false;
						UIManager.instance.armorUpgrades[10].GetComponent<Collider>().enabled = false;
						labelLevel.text = Localization.instance.Get("ability19");
						UIManager.instance.locks[0].SetActive(true);
					}
					break;
				}
			}
			break;
		}		
	}	
}
