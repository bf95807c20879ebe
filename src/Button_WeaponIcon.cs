/*
 * Drives a weapon shop screen. The left and right buttons move UIManager.instance.weaponCount
 * through slots 0 to 5 and redraw the model, title, stat labels, lock and caption for that slot.
 * The buy/equip button either buys the shown weapon or equips it. Ownership is kept in PlayerPrefs
 * as a "Weapon{n}_{player}" key and the equipped slot as "CurrentWeapon_{player}", so every check
 * is per active player. Buying runs OnClick → BuyWeapon, which sets price from the slot, →
 * DeterminePurchase, which spends the coins; weapons 1 to 5 unlock at levels 3, 5, 7, 9 and 10,
 * and weapon 0 is always usable.
 */
using UnityEngine;

/// <summary>
/// One script class is shared by several buttons: OnClick branches on the GameObject's name, so an
/// instance does anything only if it is named Button_Buy_Equip, Button_Left or Button_Right.
/// </summary>
public class Button_WeaponIcon : MonoBehaviour {

	/// <summary>
	/// Buy/equip button. Its child at index 1 carries the UILabel used as the caption, so
	/// reordering its children would break every caption update here.
	/// </summary>
	public GameObject button_Buy_Equip;
	/// <summary>
	/// Label object that shows the localized name of the slot on screen.
	/// </summary>
	public GameObject weaponTitle;
	/// <summary>
	/// Status line under the weapon: it shows the price, the level needed, the weapon17 text for
	/// the equipped slot, or nothing (null).
	/// </summary>
	public UILabel labelLevel;

	/// <summary>
	/// Cost of the slot being bought. BuyWeapon writes it right before DeterminePurchase reads it,
	/// and it matters only for that one call.
	/// </summary>
	int price;

	/// <summary>
	/// Two labels whose texts are set to fixed per-slot numbers on navigation. They are display
	/// only and do not feed the damage or thievery values set on equip.
	/// </summary>
	public GameObject[] statLabel;

	/// <summary>
	/// Coin counter that is refreshed after a purchase.
	/// </summary>
	public GameObject menuCoinLabel;
	public GameObject swordIconGO;
		
	public Button_WeaponIcon(){
	}
	
	/// <summary>
	/// Maps the shown slot to its price (1→250, 2→500, 3→1000, 4→5000, 5→10000) and then tries the
	/// purchase. Slot 0 and any out-of-range index fall to default and do nothing, since slot 0 is
	/// never bought.
	/// </summary>
	void BuyWeapon(){
		switch(UIManager.instance.weaponCount){
		case 1:
			price = 250;
			DeterminePurchase();
			break;
		case 2:
			price = 500;
			DeterminePurchase();
			break;
		case 3:
			price = 1000;
			DeterminePurchase();
			break;
		case 4:
			price = 5000;
			DeterminePurchase();
			break;
		case 5:
			price = 10000;
			DeterminePurchase();
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Spends price coins if the total covers it. Example: with 600 coins on slot 2 (price 500),
	/// the total drops to 100 and is saved; with 400 coins only the need-more-coin sound plays and
	/// nothing is stored. Buying does not equip; it only writes the ownership key, so the next
	/// click on the button takes the equip branch in OnClick.
	/// </summary>
	void DeterminePurchase(){
		if(CoinManager.instance.coinTotal >= price){
			CoinManager.instance.coinTotal -= price;
			// Saved at once, so the spent coins are stored right after the deduction.
			PlayerPrefs.SetInt("CoinTotal", CoinManager.instance.coinTotal);
			// The caption switches to the armor14 text, the same text navigation shows for weapons
			// already owned.
			button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("armor14");
			
			AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.coinsMenu);
			
			// Ownership flag, for example "Weapon3_Sting". OnClick and navigation only test
			// HasKey, so the stored value 1 is never read here.
			PlayerPrefs.SetInt("Weapon"+UIManager.instance.weaponCount+"_"+GameManager.instance.activePlayer,1);
			// Clears the price text that navigation put into labelLevel.
			labelLevel.text = null;
			
			menuCoinLabel.GetComponent<UILabel>().text = CoinManager.instance.coinTotal.ToString();
			
			// Challenge progress is refreshed only after the coins and the ownership key have been
			// written.
			ChallengesManager.instance.Initialize();
			ChallengesManager.instance.UpdateArmorAndWeapons();
			
		}else if(CoinManager.instance.coinTotal < price){
			// Given the else-if, this plays only when coins are short, and no state changes.
			AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.needMoreCoin);
		}
	}

	/// <summary>
	/// Click handler. The branch is picked first by this GameObject's name, then by the slot index
	/// in UIManager.instance.weaponCount.
	/// </summary>
	void OnClick(){
		switch(gameObject.name){
		case "Button_Buy_Equip":
			// For each slot: if the level is met and the weapon is owned, equip it; if the level
			// is met but the weapon is not owned, buy it; if the level is too low, nothing happens
			// (navigation also disables the collider in that case).
			switch(UIManager.instance.weaponCount){
			// Slot 0 needs no level and no ownership, so clicking it always equips.
			case 0:
				AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.weaponSelect);
				
				// Stores the slot index as the equipped weapon. Navigation compares weaponCount
				// against it to decide whether to show the weapon17 text.
				PlayerPrefs.SetInt("CurrentWeapon_"+GameManager.instance.activePlayer, UIManager.instance.weaponCount);
				UIManager.instance.EquipCurrentWeapon();
				labelLevel.text = Localization.instance.Get("weapon17");
				
				// Damage and thievery are set live on the singletons and saved per player. Per
				// slot, the (damage, thievery) pairs are 0:(1,1), 1:(1,2), 2:(2,2), 3:(3,2),
				// 4:(3,3) and 5:(4,4).
				Player_Battle.instance.damage = 1;
				PlayerPrefs.SetInt("Damage_"+GameManager.instance.activePlayer, 1);

				CoinManager.instance.thievery = 1;
				PlayerPrefs.SetInt("Thievery_"+GameManager.instance.activePlayer, 1);
				break;
			case 1:
				// Slot 1 requires level 3 and the Weapon1 key for the active player.
				if(XPManager.instance.level >= 3 && PlayerPrefs.HasKey("Weapon1_"+GameManager.instance.activePlayer)){
					AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.weaponSelect);
					
					PlayerPrefs.SetInt("CurrentWeapon_"+GameManager.instance.activePlayer, UIManager.instance.weaponCount);
					UIManager.instance.EquipCurrentWeapon();
					
					labelLevel.text = Localization.instance.Get("weapon17");

					Player_Battle.instance.damage = 1;
					PlayerPrefs.SetInt("Damage_"+GameManager.instance.activePlayer, 1);
					
					CoinManager.instance.thievery = 2;
					PlayerPrefs.SetInt("Thievery_"+GameManager.instance.activePlayer, 2);

				}else if(XPManager.instance.level >= 3 && !PlayerPrefs.HasKey("Weapon1_"+GameManager.instance.activePlayer)){
					// The level is met but the weapon is not owned, so this buys instead of
					// equipping.
					BuyWeapon();
				}
				break;
			case 2:
				// Slots 2 to 5 repeat the slot 1 pattern with level thresholds 5, 7, 9 and 10 and
				// their own damage and thievery values.
				if(XPManager.instance.level >= 5 && PlayerPrefs.HasKey("Weapon2_"+GameManager.instance.activePlayer)){
					AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.weaponSelect);
					
					PlayerPrefs.SetInt("CurrentWeapon_"+GameManager.instance.activePlayer, UIManager.instance.weaponCount);
					UIManager.instance.EquipCurrentWeapon();
					
					labelLevel.text = Localization.instance.Get("weapon17");

					Player_Battle.instance.damage = 2;
					PlayerPrefs.SetInt("Damage_"+GameManager.instance.activePlayer, 2);

					CoinManager.instance.thievery = 2;
					PlayerPrefs.SetInt("Thievery_"+GameManager.instance.activePlayer, 2);

				}else if(XPManager.instance.level >= 5 && !PlayerPrefs.HasKey("Weapon2_"+GameManager.instance.activePlayer)){
					BuyWeapon();
				}
				break;
			case 3:
				if(XPManager.instance.level >= 7 && PlayerPrefs.HasKey("Weapon3_"+GameManager.instance.activePlayer)){
					AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.weaponSelect);
					
					PlayerPrefs.SetInt("CurrentWeapon_"+GameManager.instance.activePlayer, UIManager.instance.weaponCount);
					UIManager.instance.EquipCurrentWeapon();
					
					labelLevel.text = Localization.instance.Get("weapon17");

					Player_Battle.instance.damage = 3;
					PlayerPrefs.SetInt("Damage_"+GameManager.instance.activePlayer, 3);
					
					CoinManager.instance.thievery = 2;
					PlayerPrefs.SetInt("Thievery_"+GameManager.instance.activePlayer, 2);

				}else if(XPManager.instance.level >= 7 && !PlayerPrefs.HasKey("Weapon3_"+GameManager.instance.activePlayer)){
					BuyWeapon();
				}
				break;
			case 4:
				if(XPManager.instance.level >= 9 && PlayerPrefs.HasKey("Weapon4_"+GameManager.instance.activePlayer)){
					AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.weaponSelect);
					
					PlayerPrefs.SetInt("CurrentWeapon_"+GameManager.instance.activePlayer, UIManager.instance.weaponCount);
					UIManager.instance.EquipCurrentWeapon();
					
					labelLevel.text = Localization.instance.Get("weapon17");

					Player_Battle.instance.damage = 3;
					PlayerPrefs.SetInt("Damage_"+GameManager.instance.activePlayer, 3);
					
					CoinManager.instance.thievery = 3;
					PlayerPrefs.SetInt("Thievery_"+GameManager.instance.activePlayer, 3);

				}else if(XPManager.instance.level >= 9 && !PlayerPrefs.HasKey("Weapon4_"+GameManager.instance.activePlayer)){
					BuyWeapon();
				}
				break;
			case 5:
				if(XPManager.instance.level >= 10 && PlayerPrefs.HasKey("Weapon5_"+GameManager.instance.activePlayer)){
					AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.weaponSelect);
					
					PlayerPrefs.SetInt("CurrentWeapon_"+GameManager.instance.activePlayer, UIManager.instance.weaponCount);
					UIManager.instance.EquipCurrentWeapon();
					
					labelLevel.text = Localization.instance.Get("weapon17");

					Player_Battle.instance.damage = 4;
					PlayerPrefs.SetInt("Damage_"+GameManager.instance.activePlayer, 4);
					
					CoinManager.instance.thievery = 4;
					PlayerPrefs.SetInt("Thievery_"+GameManager.instance.activePlayer, 4);

				}else if(XPManager.instance.level >= 10 && !PlayerPrefs.HasKey("Weapon5_"+GameManager.instance.activePlayer)){
					BuyWeapon();
				}
				break;
			}

			break;

			// Steps one slot down. Slot 0 has no case, so the index never goes below 0. Each case
			// decrements first, so every later comparison with weaponCount uses the new slot.
			case "Button_Left":
				switch(UIManager.instance.weaponCount){
					case 1:
					UIManager.instance.weaponCount--;
					// Slot 0 is never locked, so the lock is hidden and the collider is enabled
					// without a level check.
					UIManager.instance.locks[2].SetActive(false);
					
					statLabel[0].GetComponent<UILabel>().text = "1";
					statLabel[1].GetComponent<UILabel>().text = "0";
					button_Buy_Equip.GetComponent<Collider>().enabled = true;
					
					// Slot 0 is never bought, so its caption is always the owned text.
					button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("armor14");
					
					// Sting shows one object per slot (weapons[n]). Lioness uses a pair per slot
					// at weapons[6+2n] and weapons[7+2n], so moving to slot 0 shows 6 and 7 and
					// hides 8 and 9. Any other activePlayer value changes neither the model nor
					// the title.
					if(GameManager.instance.activePlayer == "Sting"){
						UIManager.instance.weapons[0].SetActive(true);
						UIManager.instance.weapons[1].SetActive(false);
						weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon11");

					}else if(GameManager.instance.activePlayer == "Lioness"){
						UIManager.instance.weapons[6].SetActive(true);
						UIManager.instance.weapons[7].SetActive(true);
						UIManager.instance.weapons[8].SetActive(false);
						UIManager.instance.weapons[9].SetActive(false);
						weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon1");
					}
					// PlayerPrefs.GetInt returns 0 for a missing key, so if nothing was ever
					// equipped, slot 0 counts as equipped and shows the weapon17 text.
					if(PlayerPrefs.GetInt("CurrentWeapon_"+GameManager.instance.activePlayer) == UIManager.instance.weaponCount){
						labelLevel.text = Localization.instance.Get("weapon17");
					}else{
						labelLevel.text = null;
					}

					break;
					case 2:
					// Going down to slot 1, which is handled like slot 1 in Button_Right.
					UIManager.instance.weaponCount--;
					statLabel[0].GetComponent<UILabel>().text = "1";
					statLabel[1].GetComponent<UILabel>().text = "1";
					
					if(GameManager.instance.activePlayer == "Sting"){
						UIManager.instance.weapons[1].SetActive(true);
						UIManager.instance.weapons[2].SetActive(false);
						weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon12");

					}else if(GameManager.instance.activePlayer == "Lioness"){
						UIManager.instance.weapons[8].SetActive(true);
						UIManager.instance.weapons[9].SetActive(true);
						UIManager.instance.weapons[10].SetActive(false);
						UIManager.instance.weapons[11].SetActive(false);
						weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon2");
					}
					// Unlock test for the new slot 1 is level 3. Below that, the lock shows, the
					// collider is disabled so the button cannot be clicked, and labelLevel shows
					// the ability15 text.
					if(XPManager.instance.level >= 3){
						button_Buy_Equip.GetComponent<Collider>().enabled = true;
						// If the weapon is not owned, labelLevel shows the price and the caption
						// shows the char2 text. If it is owned, the caption shows the armor14 text
						// and labelLevel marks whether it is equipped.
						if(!PlayerPrefs.HasKey("Weapon1_"+GameManager.instance.activePlayer)){
							// The price in this text is a literal, separate from the one in
							// BuyWeapon, so a price change must be made in both places, here and
							// in Button_Right.
							labelLevel.text = Localization.instance.Get("store6")+": 250 "+Localization.instance.Get("store76");
							button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("char2");
							
						}else{
							button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("armor14");
							
							if(PlayerPrefs.GetInt("CurrentWeapon_"+GameManager.instance.activePlayer) == UIManager.instance.weaponCount){
								labelLevel.text = Localization.instance.Get("weapon17");
							}else{
								labelLevel.text = null;
							}
						}
						UIManager.instance.locks[2].SetActive(false);
					}else{
						UIManager.instance.locks[2].SetActive(true);
						button_Buy_Equip.GetComponent<Collider>().enabled = false;
						labelLevel.text = Localization.instance.Get("ability15");
					}
					break;
					case 3:
					// Going down to slot 2: level 5, price 500, and the ability16 text when
					// locked.
					UIManager.instance.weaponCount--;
					statLabel[0].GetComponent<UILabel>().text = "2";
					statLabel[1].GetComponent<UILabel>().text = "1";
					if(GameManager.instance.activePlayer == "Sting"){
						UIManager.instance.weapons[2].SetActive(true);
						UIManager.instance.weapons[3].SetActive(false);
						weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon13");

					}else if(GameManager.instance.activePlayer == "Lioness"){
						UIManager.instance.weapons[10].SetActive(true);
						UIManager.instance.weapons[11].SetActive(true);
						UIManager.instance.weapons[12].SetActive(false);
						UIManager.instance.weapons[13].SetActive(false);
						weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon3");
					}
					if(XPManager.instance.level >= 5){
						button_Buy_Equip.GetComponent<Collider>().enabled = true;
						
						if(!PlayerPrefs.HasKey("Weapon2_"+GameManager.instance.activePlayer)){
							labelLevel.text = Localization.instance.Get("store6")+": 500 "+Localization.instance.Get("store76");
							button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("char2");
							
						}else{
							button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("armor14");
							if(PlayerPrefs.GetInt("CurrentWeapon_"+GameManager.instance.activePlayer) == UIManager.instance.weaponCount){
								labelLevel.text = Localization.instance.Get("weapon17");
							}else{
								labelLevel.text = null;
							}
						}
						UIManager.instance.locks[2].SetActive(false);
					}else{
						UIManager.instance.locks[2].SetActive(true);
						button_Buy_Equip.GetComponent<Collider>().enabled = false;
						labelLevel.text = Localization.instance.Get("ability16");
					}
					break;
					case 4:
					// Going down to slot 3: level 7, price 1000, and the ability17 text when
					// locked.
					UIManager.instance.weaponCount--;
					statLabel[0].GetComponent<UILabel>().text = "3";
					statLabel[1].GetComponent<UILabel>().text = "1";
					if(GameManager.instance.activePlayer == "Sting"){
						UIManager.instance.weapons[3].SetActive(true);
						UIManager.instance.weapons[4].SetActive(false);
						weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon14");

					}else if(GameManager.instance.activePlayer == "Lioness"){
						UIManager.instance.weapons[12].SetActive(true);
						UIManager.instance.weapons[13].SetActive(true);
						UIManager.instance.weapons[14].SetActive(false);
						UIManager.instance.weapons[15].SetActive(false);
						weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon4");
					}
					if(XPManager.instance.level >= 7){
						button_Buy_Equip.GetComponent<Collider>().enabled = true;
						if(!PlayerPrefs.HasKey("Weapon3_"+GameManager.instance.activePlayer)){
							labelLevel.text = Localization.instance.Get("store6")+": 1000 "+Localization.instance.Get("store76");
							button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("char2");
						}else{
							button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("armor14");
							if(PlayerPrefs.GetInt("CurrentWeapon_"+GameManager.instance.activePlayer) == UIManager.instance.weaponCount){
								labelLevel.text = Localization.instance.Get("weapon17");
							}else{
								labelLevel.text = null;
							}
						}
						UIManager.instance.locks[2].SetActive(false);
					}else{
						UIManager.instance.locks[2].SetActive(true);
						button_Buy_Equip.GetComponent<Collider>().enabled = false;
						labelLevel.text = Localization.instance.Get("ability17");
					}
					break;
					case 5:
					// Going down to slot 4: level 9, price 5000, and the ability18 text when
					// locked.
					UIManager.instance.weaponCount--;
					statLabel[0].GetComponent<UILabel>().text = "3";
					statLabel[1].GetComponent<UILabel>().text = "2";

					if(GameManager.instance.activePlayer == "Sting"){
						UIManager.instance.weapons[4].SetActive(true);
						UIManager.instance.weapons[5].SetActive(false);
						weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon15");
					
					}else if(GameManager.instance.activePlayer == "Lioness"){
						UIManager.instance.weapons[14].SetActive(true);
						UIManager.instance.weapons[15].SetActive(true);
						UIManager.instance.weapons[16].SetActive(false);
						UIManager.instance.weapons[17].SetActive(false);
						weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon5");
					}
					if(XPManager.instance.level >= 9){
						button_Buy_Equip.GetComponent<Collider>().enabled = true;
						if(!PlayerPrefs.HasKey("Weapon4_"+GameManager.instance.activePlayer)){
							labelLevel.text = Localization.instance.Get("store6")+": 5000 "+Localization.instance.Get("store76");
							button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("char2");
							
						}else{
							button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("armor14");
							if(PlayerPrefs.GetInt("CurrentWeapon_"+GameManager.instance.activePlayer) == UIManager.instance.weaponCount){
								labelLevel.text = Localization.instance.Get("weapon17");
							}else{
								labelLevel.text = null;
							}
						}
						UIManager.instance.locks[2].SetActive(false);
					}else{
						UIManager.instance.locks[2].SetActive(true);
						button_Buy_Equip.GetComponent<Collider>().enabled = false;
						labelLevel.text = Localization.instance.Get("ability18");
					}
					break;
				}

			break;

			// Steps one slot up. Slot 5 has no case, so the index stops at 5. The cases mirror
			// Button_Left: increment, set the stat labels, swap the model (hide the old slot, show
			// the new one), then apply the level, ownership and equipped checks for the new slot.
			case "Button_Right":
			switch(UIManager.instance.weaponCount){
			case 0:
				UIManager.instance.weaponCount++;
				statLabel[0].GetComponent<UILabel>().text = "1";
				statLabel[1].GetComponent<UILabel>().text = "1";
				if(GameManager.instance.activePlayer == "Sting"){
					UIManager.instance.weapons[0].SetActive(false);
					UIManager.instance.weapons[1].SetActive(true);
					weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon12");

				}else if(GameManager.instance.activePlayer == "Lioness"){
					// Lioness example: moving from slot 0 to slot 1 hides weapons[6] and [7] and
					// shows [8] and [9].
					UIManager.instance.weapons[6].SetActive(false);
					UIManager.instance.weapons[7].SetActive(false);
					UIManager.instance.weapons[8].SetActive(true);
					UIManager.instance.weapons[9].SetActive(true);
					weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon2");
				}
				// Slot 1 needs level 3; the lock and collider follow the same rule as in
				// Button_Left.
				if(XPManager.instance.level >= 3){
					button_Buy_Equip.GetComponent<Collider>().enabled = true;
					if(!PlayerPrefs.HasKey("Weapon1_"+GameManager.instance.activePlayer)){
						labelLevel.text = Localization.instance.Get("store6")+": 250 "+Localization.instance.Get("store76");
						button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("char2");
					}else{
						button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("armor14");
						
						if(PlayerPrefs.GetInt("CurrentWeapon_"+GameManager.instance.activePlayer) == UIManager.instance.weaponCount){
							labelLevel.text = Localization.instance.Get("weapon17");
						}else{
							labelLevel.text = null;
						}
					}
					UIManager.instance.locks[2].SetActive(false);
				}else{
					UIManager.instance.locks[2].SetActive(true);
					button_Buy_Equip.GetComponent<Collider>().enabled = false;
					labelLevel.text = Localization.instance.Get("ability15");
				}
				break;
				
				case 1:
					// Going up to slot 2: level 5, price 500.
					UIManager.instance.weaponCount++;
					statLabel[0].GetComponent<UILabel>().text = "2";
					statLabel[1].GetComponent<UILabel>().text = "1";
					if(GameManager.instance.activePlayer == "Sting"){
						UIManager.instance.weapons[1].SetActive(false);
						UIManager.instance.weapons[2].SetActive(true);
						weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon13");

					}else if(GameManager.instance.activePlayer == "Lioness"){
						UIManager.instance.weapons[8].SetActive(false);
						UIManager.instance.weapons[9].SetActive(false);
						UIManager.instance.weapons[10].SetActive(true);
						UIManager.instance.weapons[11].SetActive(true);
						weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon3");
					}
					if(XPManager.instance.level >= 5){
						button_Buy_Equip.GetComponent<Collider>().enabled = true;
						if(!PlayerPrefs.HasKey("Weapon2_"+GameManager.instance.activePlayer)){
							labelLevel.text = Localization.instance.Get("store6")+": 500 "+Localization.instance.Get("store76");
							button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("char2");
						}else{
							button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("armor14");
							if(PlayerPrefs.GetInt("CurrentWeapon_"+GameManager.instance.activePlayer) == UIManager.instance.weaponCount){
								labelLevel.text = Localization.instance.Get("weapon17");
							}else{
								labelLevel.text = null;
							}
						}
						UIManager.instance.locks[2].SetActive(false);
					}else{
						UIManager.instance.locks[2].SetActive(true);
						button_Buy_Equip.GetComponent<Collider>().enabled = false;
						labelLevel.text = Localization.instance.Get("ability16");
					}
					break;
					
				case 2:
					// Going up to slot 3: level 7, price 1000.
					UIManager.instance.weaponCount++;
					statLabel[0].GetComponent<UILabel>().text = "3";
					statLabel[1].GetComponent<UILabel>().text = "1";
					if(GameManager.instance.activePlayer == "Sting"){
						UIManager.instance.weapons[2].SetActive(false);
						UIManager.instance.weapons[3].SetActive(true);
						weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon14");

					}else if(GameManager.instance.activePlayer == "Lioness"){
						UIManager.instance.weapons[10].SetActive(false);
						UIManager.instance.weapons[11].SetActive(false);
						UIManager.instance.weapons[12].SetActive(true);
						UIManager.instance.weapons[13].SetActive(true);
						weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon4");
					}
					if(XPManager.instance.level >= 7){
						button_Buy_Equip.GetComponent<Collider>().enabled = true;
						if(!PlayerPrefs.HasKey("Weapon3_"+GameManager.instance.activePlayer)){
							labelLevel.text = Localization.instance.Get("store6")+": 1000 "+Localization.instance.Get("store76");
							button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("char2");
						}else{
							button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("armor14");
							if(PlayerPrefs.GetInt("CurrentWeapon_"+GameManager.instance.activePlayer) == UIManager.instance.weaponCount){
								labelLevel.text = Localization.instance.Get("weapon17");
							}else{
								labelLevel.text = null;
							}
						}
						UIManager.instance.locks[2].SetActive(false);
					}else{
						UIManager.instance.locks[2].SetActive(true);
						button_Buy_Equip.GetComponent<Collider>().enabled = false;
						labelLevel.text = Localization.instance.Get("ability17");
					}
					break;
					
				case 3:
					// Going up to slot 4: level 9, price 5000.
					UIManager.instance.weaponCount++;
					statLabel[0].GetComponent<UILabel>().text = "3";
					statLabel[1].GetComponent<UILabel>().text = "2";

					if(GameManager.instance.activePlayer == "Sting"){
						UIManager.instance.weapons[3].SetActive(false);
						UIManager.instance.weapons[4].SetActive(true);
						weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon15");
					
					}else if(GameManager.instance.activePlayer == "Lioness"){
						UIManager.instance.weapons[12].SetActive(false);
						UIManager.instance.weapons[13].SetActive(false);
						UIManager.instance.weapons[14].SetActive(true);
						UIManager.instance.weapons[15].SetActive(true);
						weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon5");
					}
					if(XPManager.instance.level >= 9){
						button_Buy_Equip.GetComponent<Collider>().enabled = true;
						if(!PlayerPrefs.HasKey("Weapon4_"+GameManager.instance.activePlayer)){
							labelLevel.text = Localization.instance.Get("store6")+": 5000 "+Localization.instance.Get("store76");
							button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("char2");
							
						}else{
							button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("armor14");
							if(PlayerPrefs.GetInt("CurrentWeapon_"+GameManager.instance.activePlayer) == UIManager.instance.weaponCount){
								labelLevel.text = Localization.instance.Get("weapon17");
							}else{
								labelLevel.text = null;
							}
						}
						UIManager.instance.locks[2].SetActive(false);
					}else{
						UIManager.instance.locks[2].SetActive(true);
						button_Buy_Equip.GetComponent<Collider>().enabled = false;
						labelLevel.text = Localization.instance.Get("ability18");
					}
					break;
					
				case 4:
					// Going up to slot 5, the last slot: level 10, price 10000, and the ability19
					// text when locked. Slot 5 is reachable only from this case.
					UIManager.instance.weaponCount++;
					statLabel[0].GetComponent<UILabel>().text = "4";
					statLabel[1].GetComponent<UILabel>().text = "3";
					if(GameManager.instance.activePlayer == "Sting"){
						UIManager.instance.weapons[4].SetActive(false);
						UIManager.instance.weapons[5].SetActive(true);
						weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon16");
					
					}else if(GameManager.instance.activePlayer == "Lioness"){
						UIManager.instance.weapons[14].SetActive(false);
						UIManager.instance.weapons[15].SetActive(false);
						UIManager.instance.weapons[16].SetActive(true);
						UIManager.instance.weapons[17].SetActive(true);
						weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon6");
					}
					
					if(XPManager.instance.level >= 10){
						button_Buy_Equip.GetComponent<Collider>().enabled = true;
						if(!PlayerPrefs.HasKey("Weapon5_"+GameManager.instance.activePlayer)){
							labelLevel.text = Localization.instance.Get("store6")+": 10000 "+Localization.instance.Get("store76");
							button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("char2");
							
						}else{
							
							button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("armor14");
							
							if(PlayerPrefs.GetInt("CurrentWeapon_"+GameManager.instance.activePlayer) == UIManager.instance.weaponCount){
								labelLevel.text = Localization.instance.Get("weapon17");
							}else{
								labelLevel.text = null;
							}
						}
						UIManager.instance.locks[2].SetActive(false);
					}else{
						UIManager.instance.locks[2].SetActive(true);
						button_Buy_Equip.GetComponent<Collider>().enabled = false;
						labelLevel.text = Localization.instance.Get("ability19");
					}
					
					break;
				}
			break;
		}
	}
}
