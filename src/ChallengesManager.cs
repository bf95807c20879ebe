/*
 * Tracks 23 achievement-style challenges from values kept in PlayerPrefs and shows their state on
 * a challenges screen. Start allocates the flag array and caches the armor, weapon and ability
 * counts. Initialize then turns stored counters and marker keys into one completed flag per
 * challenge. DisplayUpdates combines those flags, the cached counts and the "ChallengeRewardN"
 * keys to color each icon, fill each progress bar and switch each reward button on or off.
 * DetermineMenu shows an arrow while any completed challenge still has an unclaimed reward.
 * Nothing refreshes by itself: after stored values change, rerun the Update methods and Initialize
 * before DisplayUpdates or DetermineMenu, or they show the old state.
 */
using UnityEngine;
using System;


/// <summary>
/// The inspector arrays are indexed per challenge: challenge, progressBar, iconSprite and
/// rewardButtons by challenge number 0 to 22, and rewards by twice that number. All must be filled
/// to those sizes, or DisplayUpdates throws an IndexOutOfRangeException partway through and leaves
/// later challenges unpainted.
/// </summary>
public class ChallengesManager : MonoBehaviour {

	/// <summary>
	/// Points at whichever copy last ran Start. It is null until then, because it is only assigned
	/// there.
	/// </summary>
	public static ChallengesManager instance;

	//Variable for accessing challenge numbers
	public bool[] challenge;
	
	//Variable for accessing challenge progress bars.
	public UISlider[] progressBar;

	//Variable for accessing challenge reward buttons.
	public GameObject[] rewardButtons;

	//Variable for accessing rewards.
	public GameObject[] rewards;
	/// <summary>
	/// Number of the keys Armor_Sting1 and Armor_Sting2 that exist, so 0 to 2. Only
	/// UpdateArmorAndWeapons writes it, and only the armor progress bar in DisplayUpdates reads it.
	/// </summary>
	int armorA;
	/// <summary>
	/// Same count as armorA but for Armor_Lioness1 and Armor_Lioness2, also 0 to 2. DisplayUpdates
	/// compares the two and shows the larger.
	/// </summary>
	int armorB;
	/// <summary>
	/// Number of Weapon1_Sting through Weapon5_Sting keys present, 0 to 5. It is cached, so it is
	/// stale until UpdateArmorAndWeapons runs again.
	/// </summary>
	int weaponA;
	/// <summary>
	/// Number of Weapon1_Lioness through Weapon5_Lioness keys present, 0 to 5. It competes with
	/// weaponA for the weapon progress bar.
	/// </summary>
	int weaponB;
	/// <summary>
	/// Number of the five ability keys present, 0 to 5, cached by UpdateAbilities. It only drives
	/// the partial fill of bar 10; the completed flag for that challenge is computed separately in
	/// Initialize.
	/// </summary>
	int abilityCount;

	//Variable for accessing challenge icons
	public UISprite[] iconSprite;

	/// <summary>
	/// NonSerialized keeps Unity from saving these public counters with the scene or showing them
	/// in the Inspector. Each one therefore starts at the int default of 0 in every session.
	/// </summary>
	[NonSerialized]
	public int reviveCount;
	[NonSerialized]
	public int abilityActivatedCount;

	//Variable for accessing gem label.
	public UILabel gemLabel;

	//Variable for accessing coin label.
	public UILabel coinLabel;

	//Variable for accessing the challenge arrow prefab.
	public GameObject challengeArrow;

	// Use this for initialization
	void Start () {

		// Set in Start, so any script that reads ChallengesManager.instance before this Start has
		// run gets null. The 23-slot array that follows replaces any array assigned in the
		// Inspector. The counts are cached here so that a later DisplayUpdates call finds them.
		// DisplayUpdates and DetermineMenu need this array and throw a NullReferenceException if
		// called before Start.
		instance = this;

		//Initialize challenge bool array
		challenge = new bool [23];

		//Determine armor and weapons owned.
		UpdateArmorAndWeapons();

		//Determine abilities owned.
		UpdateAbilities();

		//Initialize challenges.
		Initialize();
	
	}
	
	/// <summary>
	/// Rebuilds all 23 flags from PlayerPrefs in one pass. Call it again whenever counters or
	/// marker keys change, since DisplayUpdates and DetermineMenu only read the cached array. It
	/// also writes 0 into TotalKills, TotalGames and ChallengeScore when those keys are missing, so
	/// after the first call those keys always exist.
	/// </summary>
	public void Initialize (){

		//Challenge 25,000 coins per game.
		if (PlayerPrefs.HasKey("25k")){
			// Only the existence of the key is tested; its stored value is ignored. Whatever code
			// grants this tier just has to create the key.
			challenge[0] = true;
		} else {
			// Each flag is assigned in both branches, so a repeated Initialize also clears a flag
			// whose key has been deleted instead of leaving it true from an earlier pass.
			challenge[0] = false;
		}

		//Challenge 50,000 coins per game.
		if (PlayerPrefs.HasKey("50k")){
			// The coin tiers are independent presence checks. Having the 50k key does not set slot
			// 0 here; each tier needs its own key.
			challenge[1] = true;
		} else {
			challenge[1] = false;
		}
	
		//Challenge 100,000 coins per game.
		if (PlayerPrefs.HasKey("100k")){
			// Same presence rule for slot 2. The number in the key string is part of the key name
			// and is never parsed.
			challenge[2] = true;
		} else {
			challenge[2] = false;
		}

		//Challenge 250,000 coins per game.
		if (PlayerPrefs.HasKey("250k")){
			// Slot 3 follows the same presence rule. Its reward pair in DisplayUpdates is
			// rewards[6] and rewards[7].
			challenge[3] = true;
		} else {
			challenge[3] = false;
		}

		//Challenge 500,000 coins per game.
		if (PlayerPrefs.HasKey("500k")){
			// Slot 4 is the last coin tier. Like the others, its progress bar is all or nothing
			// because no coin counter is stored.
			challenge[4] = true;
		} else {
			challenge[4] = false;
		}

		//Challenge Kill 10 enemies.
		if(PlayerPrefs.HasKey("TotalKills")){
			// Four kill milestones share one counter, and each threshold is tested on its own. For
			// example, 150 kills sets slots 5 and 6 and clears slots 7 and 8.
			if(PlayerPrefs.GetInt("TotalKills") >= 10){
				challenge[5] = true;
			} else {
				challenge[5] = false;
			}

			// The threshold is inclusive: exactly 100 kills completes slot 6.
			if(PlayerPrefs.GetInt("TotalKills") >= 100){
				challenge[6] = true;
			} else {
				challenge[6] = false;
			}

			// Slot 7 completes at 500 or more. Between 100 and 499 kills, its bar in
			// DisplayUpdates shows total / 500.
			if(PlayerPrefs.GetInt("TotalKills") >= 500){
				challenge[7] = true;
			} else {
				challenge[7] = false;
			}

			// Highest kill tier. Because the checks are independent, reaching 1000 sets all four
			// kill slots at once.
			if(PlayerPrefs.GetInt("TotalKills") >= 1000){
				challenge[8] = true;
			} else {
				challenge[8] = false;
			}

		} else {
			// Seeds a missing counter with 0 so that the key exists for later reads and for the
			// progress bars. With no kills stored, all four kill flags are cleared.
			PlayerPrefs.SetInt("TotalKills" , 0);
			challenge[5] = false;
			challenge[6] = false;
			challenge[7] = false;
			challenge[8] = false;
		}

		//Challenge Play 100 games.
		if(PlayerPrefs.HasKey("TotalGames")){
			// Inclusive threshold: 100 games completes it and 99 does not. The stored count itself
			// is kept by code elsewhere.
			if(PlayerPrefs.GetInt("TotalGames") >= 100){
				challenge[9] = true;
			} else {
				challenge[9] = false;
			}
		} else {
			// Creates TotalGames at 0 on first run. DisplayUpdates then finds the key and draws an
			// empty bar.
			PlayerPrefs.SetInt("TotalGames" , 0);
			challenge[9] = false;
		}

		//Challenge activate atleast one of each ability.
		string[] abilityArray = {"FrenziedBlade" , "SwiftRunner" , "KingOfThieves" , "FavorOfGods" , "Faedora"};
		// Starts true and is cleared by any missing key, so all five abilities must be present.
		// With four of the five keys the result is false. An empty array would leave it true.
		challenge[10] = true;
		foreach(string ability in abilityArray){
			// Presence only; the value stored under each ability key is never read.
			if(!PlayerPrefs.HasKey(ability)){
				challenge[10] = false;
			}
		}

		//Challenge equip both armor a and b.
		if((PlayerPrefs.HasKey("Armor_Sting1") && PlayerPrefs.HasKey("Armor_Sting2")) || (PlayerPrefs.HasKey("Armor_Lioness1") && PlayerPrefs.HasKey("Armor_Lioness2"))) {
			// A full pair from one character's set is required. Owning Armor_Sting1 and
			// Armor_Lioness2 is two pieces but still false, because the pieces come from different
			// sets.
			challenge[11] = true;
		} else {
			challenge[11] = false;
		}

		//Challenge equip all weapons in a and b.
		if((PlayerPrefs.HasKey("Weapon1_Sting") && PlayerPrefs.HasKey("Weapon2_Sting") && PlayerPrefs.HasKey("Weapon3_Sting") && PlayerPrefs.HasKey("Weapon4_Sting") && PlayerPrefs.HasKey("Weapon5_Sting")) || (PlayerPrefs.HasKey("Weapon1_Lioness") && PlayerPrefs.HasKey("Weapon2_Lioness") && PlayerPrefs.HasKey("Weapon3_Lioness") && PlayerPrefs.HasKey("Weapon4_Lioness") && PlayerPrefs.HasKey("Weapon5_Lioness"))){
			// All five weapons of one character's set are needed. Five weapons mixed across the
			// two sets do not count.
			challenge[12] = true;
		} else {
			challenge[12] = false;
		}

		//Challenge unlock both characters.
		if(PlayerPrefs.HasKey("Sting") && PlayerPrefs.HasKey("Lioness")){
			// Needs both character keys. With only one of them, DisplayUpdates draws the bar at
			// half.
			challenge[13] = true;
		} else {
			challenge[13] = false;
		}

		//Challenge reach level 10 in any fairy.
		if(PlayerPrefs.HasKey("Level_Sting") && PlayerPrefs.HasKey("Level_Lioness")){
			// With both level keys present, a level of 10 or more in either one completes the
			// challenge. The else-if that follows is the exact complement, so one of the two
			// branches always assigns.
			if(PlayerPrefs.GetInt("Level_Sting") >= 10 || PlayerPrefs.GetInt("Level_Lioness") >= 10){
				challenge[14] = true;
			} else if (PlayerPrefs.GetInt("Level_Sting") < 10 && PlayerPrefs.GetInt("Level_Lioness") < 10){
				// Both levels are below 10, so no character has reached the threshold yet.
				challenge[14] = false;
			}
		} else if (PlayerPrefs.HasKey("Level_Sting") && !PlayerPrefs.HasKey("Level_Lioness")){
			// Only Sting has a stored level, so only that level decides.
			if (PlayerPrefs.GetInt("Level_Sting") < 10) {
				challenge[14] = false;
			} else {
				challenge[14] = true;
			}
		} else if (PlayerPrefs.HasKey("Level_Lioness") && !PlayerPrefs.HasKey("Level_Sting")){
			// Mirror of the previous branch for when only Lioness has a stored level.
			if (PlayerPrefs.GetInt("Level_Lioness") < 10) {
				challenge[14] = false;
			} else {
				challenge[14] = true;
			}
		}

		//Challenge score 10,000,000.
		if(PlayerPrefs.HasKey("ChallengeScore")){
			// Three score tiers read one stored value. For example, 30,000,000 sets slots 15 and
			// 16 and clears slot 17. Even the 100,000,000 threshold fits well inside the int range
			// that GetInt returns.
			if(PlayerPrefs.GetInt("ChallengeScore") >= 10000000){
				challenge[15] = true;
			} else {
				challenge[15] = false;
			}

			// Middle tier, inclusive at exactly 25,000,000.
			if(PlayerPrefs.GetInt("ChallengeScore") >= 25000000){
				challenge[16] = true;
			} else {
				challenge[16] = false;
			}
	
			// Top tier. Below it, DisplayUpdates fills bar 17 with score / 100,000,000.
			if(PlayerPrefs.GetInt("ChallengeScore") >= 100000000){
				challenge[17] = true;
			} else {
				challenge[17] = false;
			}
		} else {
			// Seeds ChallengeScore with 0 the first time, mirroring the kill and game counters,
			// and clears all three score flags.
			PlayerPrefs.SetInt("ChallengeScore", 0);
			challenge[15] = false;
			challenge[16] = false;
			challenge[17] = false;
		}

		//Challenge Use First Ability.
		if (PlayerPrefs.HasKey("Ability_1")){
			// Slots 18 to 22 are plain presence checks on marker keys. Their bars in
			// DisplayUpdates are either full or empty.
			challenge[18] = true;
		} else { challenge[18] = false; }

		//Challenge use second ability.
		if (PlayerPrefs.HasKey("Ability_2")){
			// Slot 19 is independent of slot 18. Each is set only by its own key.
			challenge[19] = true;
		} else { challenge[19] = false; }

		//Challenge revive first time.
		if (PlayerPrefs.HasKey("Revive_1")){
			// The Revive_1 key alone completes slot 20; no revive count is read here.
			challenge[20] = true;
		} else { challenge[20] = false; }

		//Challenge survive 3 apocalypses.
		if (PlayerPrefs.HasKey("Revive_2")){
			// Presence of Revive_2 completes slot 21. Whatever count it stands for is decided by
			// the code that writes the key.
			challenge[21] = true;
		} else { challenge[21] = false; }

		//Challenge survive 5 apocalypses.
		if (PlayerPrefs.HasKey("Revive_3")){
			// Last slot, index 22, which is why the array has 23 entries.
			challenge[22] = true;
		} else { challenge[22] = false; }
	}

	/// <summary>
	/// Recounts owned armor and weapon keys into the four cached fields. Only the armor and weapon
	/// bars in DisplayUpdates use these counts, so call this before DisplayUpdates after any
	/// purchase.
	/// </summary>
	public void UpdateArmorAndWeapons () {
		// Each counter is reset before counting, so calling the method again gives a fresh count
		// instead of adding to the previous one.
		armorA = 0;
		if (PlayerPrefs.HasKey("Armor_Sting1")){
			armorA += 1;
		}
		
		// Two armor keys per set cap armorA at 2.
		if (PlayerPrefs.HasKey("Armor_Sting2")){
			armorA += 1;
		}
		
		// Lioness armor is counted separately so that DisplayUpdates can choose the set closer to
		// completion.
		armorB = 0;
		if (PlayerPrefs.HasKey("Armor_Lioness1")){
			armorB += 1;
		}
		
		if (PlayerPrefs.HasKey("Armor_Lioness2")){
			armorB += 1;
		}
		
		weaponA = 0;
		// Each present weapon key adds one. Gaps are fine: owning only weapons 1 and 4 still gives
		// 2.
		if (PlayerPrefs.HasKey("Weapon1_Sting")){
			weaponA += 1;
		}
		
		if (PlayerPrefs.HasKey("Weapon2_Sting")){
			weaponA += 1;
		}
		
		if (PlayerPrefs.HasKey("Weapon3_Sting")){
			weaponA += 1;
		}
		
		if (PlayerPrefs.HasKey("Weapon4_Sting")){
			weaponA += 1;
		}
		
		if (PlayerPrefs.HasKey("Weapon5_Sting")){
			weaponA += 1;
		}
		
		// weaponB is reset independently, so the two weapon counts never mix.
		weaponB = 0;
		if (PlayerPrefs.HasKey("Weapon1_Lioness")){
			weaponB += 1;
		}
		
		if (PlayerPrefs.HasKey("Weapon2_Lioness")){
			weaponB += 1;
		}
		
		if (PlayerPrefs.HasKey("Weapon3_Lioness")){
			weaponB += 1;
		}
		
		if (PlayerPrefs.HasKey("Weapon4_Lioness")){
			weaponB += 1;
		}
		
		if (PlayerPrefs.HasKey("Weapon5_Lioness")){
			// After this line weaponB is between 0 and 5.
			weaponB += 1;
		}
	}

	/// <summary>
	/// Counts how many of the five ability keys exist. This uses the same keys as the slot 10 check
	/// in Initialize, but produces a number for the partial bar instead of a yes or no.
	/// </summary>
	public void UpdateAbilities (){
		// Reset first so that repeated calls do not inflate the count.
		abilityCount = 0;
		if (PlayerPrefs.HasKey("FrenziedBlade")){
			abilityCount += 1;
		}

		if (PlayerPrefs.HasKey("SwiftRunner")){
			abilityCount += 1;
		}

		if (PlayerPrefs.HasKey("KingOfThieves")){
			abilityCount += 1;
		}

		if (PlayerPrefs.HasKey("FavorOfGods")){
			abilityCount += 1;
		}
		
		// A fifth key brings the count to 5. That only happens when Initialize also marks slot 10
		// complete, and then the full bar is drawn instead.
		if (PlayerPrefs.HasKey("Faedora")){
			abilityCount += 1;
		}
	}

	/// <summary>
	/// Paints every challenge row from the cached flags. Each row ends in one of three states. If
	/// the challenge is unfinished, the row is gray, the button is disabled, the label is blank and
	/// the bar shows partial progress. If it is complete and ChallengeRewardN is absent, the row is
	/// white, the button is enabled and the label shows the "challenge5" text. If it is complete
	/// and ChallengeRewardN exists, the row is gray and disabled with the "challenge6" text. Row i
	/// uses iconSprite[i], progressBar[i], rewardButtons[i], rewards[2i] and rewards[2i+1].
	/// </summary>
	public void DisplayUpdates () {

		// Row 0 reads the reward marker key ChallengeReward0. The digit after "ChallengeReward"
		// always matches the challenge index.
		if(challenge[0]){
			//Set Challenge Sprite Color To White
			iconSprite[0].color = Color.white;

			//Determine progress bars.
			progressBar[0].sliderValue = 1f;

			//Determine rewards.
			if(!PlayerPrefs.HasKey("ChallengeReward0")){

				// The Collider is switched on only in this state, complete and unclaimed. Every
				// other state switches it off.
				rewardButtons[0].GetComponent<Collider>().enabled = true;
				// Each reward button is expected to have a UISprite on child 0 and a UILabel on
				// child 1. GetChild throws if there are too few children, and a missing component
				// makes the property set throw a NullReferenceException.
				rewardButtons[0].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				// The text is fetched through Localization.instance on every call, so it follows
				// the current language each time the screen is repainted.
				rewardButtons[0].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[0].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				// rewards is a flat list of pairs: an even slot holding a UISprite, then an odd
				// slot holding a UILabel. Row 0 owns slots 0 and 1.
				rewards[0].GetComponent<UISprite>().color = Color.white;
				rewards[1].GetComponent<UILabel>().color = Color.white;

			} else {

				// Claimed state: the challenge is complete but ChallengeReward0 exists, so the
				// button is locked and grayed.
				rewardButtons[0].GetComponent<Collider>().enabled = false;
				rewardButtons[0].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				// The "challenge6" key replaces "challenge5" once the reward has been taken.
				rewardButtons[0].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[0].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				rewards[0].GetComponent<UISprite>().color = Color.gray;
				rewards[1].GetComponent<UILabel>().color = Color.gray;

			}
		} else {

			//Set Challenge Sprite Color To Gray
			iconSprite[0].color = Color.gray;

			//Determine rewards.
			rewardButtons[0].GetComponent<Collider>().enabled = false;
			rewardButtons[0].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			// Setting null clears the label on an unfinished challenge. Its color is not touched
			// in this branch.
			rewardButtons[0].transform.GetChild(1).GetComponent<UILabel>().text = null;
			rewards[0].GetComponent<UISprite>().color = Color.gray;
			// The coin tiers keep no running total, so their bar drops straight to empty until the
			// key appears.
			rewards[1].GetComponent<UILabel>().color = Color.gray;

			//Determine progress bars.
			progressBar[0].sliderValue = 0f;

		}

		// Row 1 uses rewards[2] and rewards[3] and the key ChallengeReward1.
		if(challenge[1]){
			//Set Challenge Sprite Color To White
			iconSprite[1].color = Color.white;

			//Determine progress bars.
			progressBar[1].sliderValue = 1f;

			//Determine rewards.
			if(!PlayerPrefs.HasKey("ChallengeReward1")){

				rewardButtons[1].GetComponent<Collider>().enabled = true;
				rewardButtons[1].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				// Same unclaimed text as row 0. Only the indices change from row to row.
				rewardButtons[1].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[1].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				rewards[2].GetComponent<UISprite>().color = Color.white;
				rewards[3].GetComponent<UILabel>().color = Color.white;

			} else {

				rewardButtons[1].GetComponent<Collider>().enabled = false;
				rewardButtons[1].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[1].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[1].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				rewards[2].GetComponent<UISprite>().color = Color.gray;
				rewards[3].GetComponent<UILabel>().color = Color.gray;

			}
		} else {
			//Set Challenge Sprite Color To Gray
			iconSprite[1].color = Color.gray;

			//Determine rewards.
			rewardButtons[1].GetComponent<Collider>().enabled = false;
			rewardButtons[1].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[1].transform.GetChild(1).GetComponent<UILabel>().text = null;
			rewards[2].GetComponent<UISprite>().color = Color.gray;
			rewards[3].GetComponent<UILabel>().color = Color.gray;

			//Determine progress bars.
			progressBar[1].sliderValue = 0f;

		}

		// Row 2 uses rewards[4] and rewards[5] and the key ChallengeReward2.
		if(challenge[2]){
			//Set Challenge Sprite Color To White
			iconSprite[2].color = Color.white;

			//Determine progress bars.
			progressBar[2].sliderValue = 1f;

			//Determine rewards.
			if(!PlayerPrefs.HasKey("ChallengeReward2")){

				rewardButtons[2].GetComponent<Collider>().enabled = true;
				rewardButtons[2].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[2].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[2].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				rewards[4].GetComponent<UISprite>().color = Color.white;
				rewards[5].GetComponent<UILabel>().color = Color.white;

			} else {

				rewardButtons[2].GetComponent<Collider>().enabled = false;
				rewardButtons[2].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[2].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[2].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				rewards[4].GetComponent<UISprite>().color = Color.gray;
				rewards[5].GetComponent<UILabel>().color = Color.gray;

			}
		} else {

			//Set Challenge Sprite Color To Gray
			iconSprite[2].color = Color.gray;

			//Determine rewards.
			rewardButtons[2].GetComponent<Collider>().enabled = false;
			rewardButtons[2].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[2].transform.GetChild(1).GetComponent<UILabel>().text = null;
			rewards[4].GetComponent<UISprite>().color = Color.gray;
			rewards[5].GetComponent<UILabel>().color = Color.gray;

			//Determine progress bars.
			progressBar[2].sliderValue = 0f;

		}

		// Row 3 uses rewards[6] and rewards[7] and the key ChallengeReward3.
		if(challenge[3]){
			//Set Challenge Sprite Color To White
			iconSprite[3].color = Color.white;

			//Determine progress bars.
			progressBar[3].sliderValue = 1f;

			//Determine rewards.
			if(!PlayerPrefs.HasKey("ChallengeReward3")){

				rewardButtons[3].GetComponent<Collider>().enabled = true;
				rewardButtons[3].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[3].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[3].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				rewards[6].GetComponent<UISprite>().color = Color.white;
				rewards[7].GetComponent<UILabel>().color = Color.white;

			} else {

				rewardButtons[3].GetComponent<Collider>().enabled = false;
				rewardButtons[3].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[3].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[3].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				rewards[6].GetComponent<UISprite>().color = Color.gray;
				rewards[7].GetComponent<UILabel>().color = Color.gray;

			}
		} else {
			//Set Challenge Sprite Color To Gray
			iconSprite[3].color = Color.gray;

			//Determine rewards.
			rewardButtons[3].GetComponent<Collider>().enabled = false;
			rewardButtons[3].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[3].transform.GetChild(1).GetComponent<UILabel>().text = null;
			rewards[6].GetComponent<UISprite>().color = Color.gray;
			rewards[7].GetComponent<UILabel>().color = Color.gray;

			//Determine progress bars.
			progressBar[3].sliderValue = 0f;

		}
		
		// Row 4 uses rewards[8] and rewards[9]. This is the last all-or-nothing coin row.
		if(challenge[4]){
			//Set Challenge Sprite Color To White
			iconSprite[4].color = Color.white;

			//Determine progress bars.
			progressBar[4].sliderValue = 1f;

			//Determine rewards.
			if(!PlayerPrefs.HasKey("ChallengeReward4")){

				rewardButtons[4].GetComponent<Collider>().enabled = true;
				rewardButtons[4].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[4].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[4].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				rewards[8].GetComponent<UISprite>().color = Color.white;
				rewards[9].GetComponent<UILabel>().color = Color.white;

			} else {

				rewardButtons[4].GetComponent<Collider>().enabled = false;
				rewardButtons[4].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[4].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[4].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				rewards[8].GetComponent<UISprite>().color = Color.gray;
				rewards[9].GetComponent<UILabel>().color = Color.gray;

			}
		} else {

			//Set Challenge Sprite Color To Gray
			iconSprite[4].color = Color.gray;

			//Determine rewards.
			rewardButtons[4].GetComponent<Collider>().enabled = false;
			rewardButtons[4].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[4].transform.GetChild(1).GetComponent<UILabel>().text = null;
			rewards[8].GetComponent<UISprite>().color = Color.gray;
			rewards[9].GetComponent<UILabel>().color = Color.gray;

			//Determine progress bars.
			progressBar[4].sliderValue = 0f;
		}

		// Rows 5 to 8 share TotalKills for their partial bars, each divided by its own threshold.
		if(challenge[5]){
			//Determine sprite colors.
			iconSprite[5].color = Color.white;

			//Determine progress bars.
			progressBar[5].sliderValue = 1f;

			//Determine rewards.
			if(!PlayerPrefs.HasKey("ChallengeReward5")){

				rewardButtons[5].GetComponent<Collider>().enabled = true;
				rewardButtons[5].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[5].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[5].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				// Row 5 owns rewards[10] and rewards[11].
				rewards[10].GetComponent<UISprite>().color = Color.white;
				rewards[11].GetComponent<UILabel>().color = Color.white;

			} else {

				rewardButtons[5].GetComponent<Collider>().enabled = false;
				rewardButtons[5].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[5].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[5].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				rewards[10].GetComponent<UISprite>().color = Color.gray;
				rewards[11].GetComponent<UILabel>().color = Color.gray;

			}
		} else {

			//Determine sprite colors.
			iconSprite[5].color = Color.gray;

			//Determine rewards.
			rewardButtons[5].GetComponent<Collider>().enabled = false;
			rewardButtons[5].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[5].transform.GetChild(1).GetComponent<UILabel>().text = null;
			rewards[10].GetComponent<UISprite>().color = Color.gray;
			rewards[11].GetComponent<UILabel>().color = Color.gray;

			//Determine progress bars.
			if(PlayerPrefs.HasKey("TotalKills")){
				// total is declared float so that the division below is floating-point. With int
				// arithmetic, 7 / 10 would be 0.
				float total = PlayerPrefs.GetInt("TotalKills");
				// For example, 7 kills gives 7 / 10 = 0.7. The flag is false here, which means the
				// count was below 10 when Initialize last ran.
				float percentage = total / 10;
				progressBar[5].sliderValue = percentage;
			} else {
				progressBar[5].sliderValue = 0f;
			}
		}
		
		// Row 6 uses rewards[12] and rewards[13] and the kill threshold 100.
		if(challenge[6]){
			//Determine sprite colors.
			iconSprite[6].color = Color.white;

			//Determine progress bars.
			progressBar[6].sliderValue = 1f;

			//Determine rewards.
			if(!PlayerPrefs.HasKey("ChallengeReward6")){

				rewardButtons[6].GetComponent<Collider>().enabled = true;
				rewardButtons[6].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[6].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[6].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				rewards[12].GetComponent<UISprite>().color = Color.white;
				rewards[13].GetComponent<UILabel>().color = Color.white;

			} else {

				rewardButtons[6].GetComponent<Collider>().enabled = false;
				rewardButtons[6].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[6].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[6].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				rewards[12].GetComponent<UISprite>().color = Color.gray;
				rewards[13].GetComponent<UILabel>().color = Color.gray;

			}
		} else {

			//Determine sprite colors.
			iconSprite[6].color = Color.gray;

			//Determine rewards.
			rewardButtons[6].GetComponent<Collider>().enabled = false;
			rewardButtons[6].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[6].transform.GetChild(1).GetComponent<UILabel>().text = null;
			rewards[12].GetComponent<UISprite>().color = Color.gray;
			rewards[13].GetComponent<UILabel>().color = Color.gray;

			//Determine progress bars.
			if(PlayerPrefs.HasKey("TotalKills")){
				float total = PlayerPrefs.GetInt("TotalKills");
				// For example, 40 kills gives 0.4.
				float percentage = total / 100;
				progressBar[6].sliderValue = percentage;
			} else {
				progressBar[6].sliderValue = 0f;
			}
		}

		// Row 7 uses rewards[14] and rewards[15] and the kill threshold 500.
		if(challenge[7]){
			//Determine sprite colors.
			iconSprite[7].color = Color.white;

			//Determine progress bars.
			progressBar[7].sliderValue = 1f;

			//Determine rewards.
			if(!PlayerPrefs.HasKey("ChallengeReward7")){

				rewardButtons[7].GetComponent<Collider>().enabled = true;
				rewardButtons[7].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[7].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[7].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				rewards[14].GetComponent<UISprite>().color = Color.white;
				rewards[15].GetComponent<UILabel>().color = Color.white;

			} else {

				rewardButtons[7].GetComponent<Collider>().enabled = false;
				rewardButtons[7].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[7].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[7].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				rewards[14].GetComponent<UISprite>().color = Color.gray;
				rewards[15].GetComponent<UILabel>().color = Color.gray;

			}

		} else {

			//Determine sprite colors.
			iconSprite[7].color = Color.gray;

			//Determine rewards.
			rewardButtons[7].GetComponent<Collider>().enabled = false;
			rewardButtons[7].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[7].transform.GetChild(1).GetComponent<UILabel>().text = null;
			rewards[14].GetComponent<UISprite>().color = Color.gray;
			rewards[15].GetComponent<UILabel>().color = Color.gray;

			//Determine progress bars.
			if(PlayerPrefs.HasKey("TotalKills")){
				float total = PlayerPrefs.GetInt("TotalKills");
				// For example, 250 kills gives 250 / 500 = 0.5.
				float percentage = total / 500;
				progressBar[7].sliderValue = percentage;
			} else {
				progressBar[7].sliderValue = 0f;
			}
		}

		// Row 8 uses rewards[16] and rewards[17] and the highest kill threshold, 1000.
		if(challenge[8]){
			//Determine sprite colors.
			iconSprite[8].color = Color.white;

			//Determine progress bars.
			progressBar[8].sliderValue = 1f;

			//Determine rewards.
			if(!PlayerPrefs.HasKey("ChallengeReward8")){

				rewardButtons[8].GetComponent<Collider>().enabled = true;
				rewardButtons[8].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[8].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[8].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				rewards[16].GetComponent<UISprite>().color = Color.white;
				rewards[17].GetComponent<UILabel>().color = Color.white;

			} else {

				rewardButtons[8].GetComponent<Collider>().enabled = false;
				rewardButtons[8].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[8].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[8].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				rewards[16].GetComponent<UISprite>().color = Color.gray;
				rewards[17].GetComponent<UILabel>().color = Color.gray;

			}
		} else {

			//Determine sprite colors.
			iconSprite[8].color = Color.gray;

			//Determine rewards.
			rewardButtons[8].GetComponent<Collider>().enabled = false;
			rewardButtons[8].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[8].transform.GetChild(1).GetComponent<UILabel>().text = null;
			rewards[16].GetComponent<UISprite>().color = Color.gray;
			rewards[17].GetComponent<UILabel>().color = Color.gray;

			//Determine progress bars.
			if(PlayerPrefs.HasKey("TotalKills")){
				float total = PlayerPrefs.GetInt("TotalKills");
				// For example, 620 kills gives 0.62.
				float percentage = total / 1000;
				progressBar[8].sliderValue = percentage;
			} else {
				progressBar[8].sliderValue = 0f;
			}
		}

		// Row 9 uses rewards[18] and rewards[19] and is driven by TotalGames.
		if(challenge[9]){
			//Determine sprite colors.
			iconSprite[9].color = Color.white;

			//Determine progress bars.
			progressBar[9].sliderValue = 1f;

			//Determine rewards.
			if(!PlayerPrefs.HasKey("ChallengeReward9")){

				rewardButtons[9].GetComponent<Collider>().enabled = true;
				rewardButtons[9].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[9].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[9].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				rewards[18].GetComponent<UISprite>().color = Color.white;
				rewards[19].GetComponent<UILabel>().color = Color.white;

			} else {

				rewardButtons[9].GetComponent<Collider>().enabled = false;
				rewardButtons[9].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[9].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[9].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				rewards[18].GetComponent<UISprite>().color = Color.gray;
				rewards[19].GetComponent<UILabel>().color = Color.gray;

			}
		} else {
			//Determine sprite colors.
			iconSprite[9].color = Color.gray;

			//Determine rewards.
			rewardButtons[9].GetComponent<Collider>().enabled = false;
			rewardButtons[9].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[9].transform.GetChild(1).GetComponent<UILabel>().text = null;
			rewards[18].GetComponent<UISprite>().color = Color.gray;
			rewards[19].GetComponent<UILabel>().color = Color.gray;

			//Determine progress bars.
			if(PlayerPrefs.HasKey("TotalGames")){
				float total = PlayerPrefs.GetInt("TotalGames");
				// For example, 37 games gives 37 / 100 = 0.37.
				float percentage = total / 100;
				progressBar[9].sliderValue = percentage;
			} else {
				progressBar[9].sliderValue = 0f;
			}

		}
		
		// Row 10 uses rewards[20] and rewards[21]. Its bar comes from the cached abilityCount
		// rather than from PlayerPrefs directly.
		if(challenge[10]){
			//Determine sprite colors.
			iconSprite[10].color = Color.white;

			//Determine progress bars.
			progressBar[10].sliderValue = 1f;

			//Determine rewards.
			if(!PlayerPrefs.HasKey("ChallengeReward10")){

				rewardButtons[10].GetComponent<Collider>().enabled = true;
				rewardButtons[10].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[10].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[10].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				rewards[20].GetComponent<UISprite>().color = Color.white;
				rewards[21].GetComponent<UILabel>().color = Color.white;

			} else {

				rewardButtons[10].GetComponent<Collider>().enabled = false;
				rewardButtons[10].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[10].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[10].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				rewards[20].GetComponent<UISprite>().color = Color.gray;
				rewards[21].GetComponent<UILabel>().color = Color.gray;
			}

		} else {

			//Determine sprite colors.
			iconSprite[10].color = Color.gray;

			//Determine rewards.
			rewardButtons[10].GetComponent<Collider>().enabled = false;
			rewardButtons[10].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[10].transform.GetChild(1).GetComponent<UILabel>().text = null;
			rewards[20].GetComponent<UISprite>().color = Color.gray;
			rewards[21].GetComponent<UILabel>().color = Color.gray;

			//Determine progress bars.
			switch(abilityCount){
				// Each case fills 0.165 times (count + 1), so even zero abilities shows a small
				// sliver. For example, 2 abilities gives 0.495.
				case 0:
					progressBar[10].sliderValue = 0.165f;
					break;
				case 1:
					progressBar[10].sliderValue = 0.33f;
					break;
				case 2:
					progressBar[10].sliderValue = 0.495f;
					break;
				case 3:
					progressBar[10].sliderValue = 0.66f;
					break;
				case 4:
					progressBar[10].sliderValue = 0.825f;
					break;
				// A count outside 0 to 4 leaves the bar at whatever value it already had.
				default:
					break;
			}
		}

		// Row 11 uses rewards[22] and rewards[23] and the cached armor counts.
		if(challenge[11]){
			//Determine sprite colors.
			iconSprite[11].color = Color.white;

			//Determine progress bars.
			progressBar[11].sliderValue = 1f;

			//Determine rewards.
			if(!PlayerPrefs.HasKey("ChallengeReward11")){

				rewardButtons[11].GetComponent<Collider>().enabled = true;
				rewardButtons[11].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[11].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[11].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				rewards[22].GetComponent<UISprite>().color = Color.white;
				rewards[23].GetComponent<UILabel>().color = Color.white;

			} else {

				rewardButtons[11].GetComponent<Collider>().enabled = false;
				rewardButtons[11].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[11].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[11].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				rewards[22].GetComponent<UISprite>().color = Color.gray;
				rewards[23].GetComponent<UILabel>().color = Color.gray;

			}
		} else {

			//Determine sprite colors.
			iconSprite[11].color = Color.gray;

			//Determine rewards.
			rewardButtons[11].GetComponent<Collider>().enabled = false;
			rewardButtons[11].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[11].transform.GetChild(1).GetComponent<UILabel>().text = null;
			rewards[22].GetComponent<UISprite>().color = Color.gray;
			rewards[23].GetComponent<UILabel>().color = Color.gray;

			//Determine progress bars.
			if(armorA >= armorB){
				// The set with more pieces drives the bar, and a tie goes to armorA. For example,
				// armorA 1 and armorB 0 gives 0.66.
				switch(armorA){
				case 0:
					// Zero pieces still shows a third. The steps are 0.33, 0.66 and 1 for 0, 1 and
					// 2 pieces.
					progressBar[11].sliderValue = 0.33f;
					break;
				case 1:
					progressBar[11].sliderValue = 0.66f;
					break;
				case 2:
					progressBar[11].sliderValue = 1f;
					break;
				default:
					break;
				}
			} else {
				// Reached only when the Lioness set has strictly more pieces. The mapping is the
				// same as for armorA.
				switch(armorB){
				case 0:
					progressBar[11].sliderValue = 0.33f;
					break;
				case 1:
					progressBar[11].sliderValue = 0.66f;
					break;
				case 2:
					progressBar[11].sliderValue = 1f;
					break;
				default:
					break;
				}
			}
		}

		// Row 12 uses rewards[24] and rewards[25] and the cached weapon counts.
		if(challenge[12]){
			//Determine sprite colors.
			iconSprite[12].color = Color.white;

			//Determine progress bars.
			progressBar[12].sliderValue = 1f;

			//Determine rewards.
			if(!PlayerPrefs.HasKey("ChallengeReward12")){

				rewardButtons[12].GetComponent<Collider>().enabled = true;
				rewardButtons[12].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[12].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[12].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				rewards[24].GetComponent<UISprite>().color = Color.white;
				rewards[25].GetComponent<UILabel>().color = Color.white;

			} else {

				rewardButtons[12].GetComponent<Collider>().enabled = false;
				rewardButtons[12].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[12].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[12].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				rewards[24].GetComponent<UISprite>().color = Color.gray;
				rewards[25].GetComponent<UILabel>().color = Color.gray;

			}
		} else {

			//Determine sprite colors.
			iconSprite[12].color = Color.gray;

			//Determine rewards.
			rewardButtons[12].GetComponent<Collider>().enabled = false;
			rewardButtons[12].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[12].transform.GetChild(1).GetComponent<UILabel>().text = null;
			rewards[24].GetComponent<UISprite>().color = Color.gray;
			rewards[25].GetComponent<UILabel>().color = Color.gray;

			//Determine progress bars.
			if(weaponA >= weaponB){
				// The larger weapon count picks the case, with ties going to weaponA. Values step
				// roughly in sixths, (n + 1) / 6. For example, weaponA 2 and weaponB 3 uses
				// weaponB and gives 0.66.
				switch(weaponA){
				case 0:
					progressBar[12].sliderValue = 0.16f;
					break;
				case 1:
					progressBar[12].sliderValue = 0.33f;
					break;
				case 2:
					progressBar[12].sliderValue = 0.50f;
					break;
				case 3:
					progressBar[12].sliderValue = 0.66f;
					break;
				case 4:
					progressBar[12].sliderValue = 0.83f;
					break;
				// A count of 5 or more has no case, so the bar keeps its previous value.
				default:
					break;
				}
			} else {
				// Same sixths mapping, applied when the Lioness weapon set is ahead.
				switch(weaponB){
				case 0:
					progressBar[12].sliderValue = 0.16f;
					break;
				case 1:
					progressBar[12].sliderValue = 0.33f;
					break;
				case 2:
					progressBar[12].sliderValue = 0.50f;
					break;
				case 3:
					progressBar[12].sliderValue = 0.66f;
					break;
				case 4:
					progressBar[12].sliderValue = 0.83f;
					break;
				default:
					break;
				}
			}
		}

		// Row 13 uses rewards[26] and rewards[27] and looks directly at the two character keys.
		if(challenge[13]){
			//Determine sprite colors.
			iconSprite[13].color = Color.white;

			//Determine progress bars.
			progressBar[13].sliderValue = 1f;

			//Determine rewards.
			if(!PlayerPrefs.HasKey("ChallengeReward13")){

				rewardButtons[13].GetComponent<Collider>().enabled = true;
				rewardButtons[13].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[13].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[13].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				rewards[26].GetComponent<UISprite>().color = Color.white;
				rewards[27].GetComponent<UILabel>().color = Color.white;

			} else {

				rewardButtons[13].GetComponent<Collider>().enabled = false;
				rewardButtons[13].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[13].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[13].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				rewards[26].GetComponent<UISprite>().color = Color.gray;
				rewards[27].GetComponent<UILabel>().color = Color.gray;

			}
		} else {

			//Determine sprite colors.
			iconSprite[13].color = Color.gray;

			//Determine rewards.
			rewardButtons[13].GetComponent<Collider>().enabled = false;
			rewardButtons[13].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[13].transform.GetChild(1).GetComponent<UILabel>().text = null;
			rewards[26].GetComponent<UISprite>().color = Color.gray;
			rewards[27].GetComponent<UILabel>().color = Color.gray;

			//Determine progress bars.
			if((PlayerPrefs.HasKey("Sting") && !PlayerPrefs.HasKey("Lioness")) || (PlayerPrefs.HasKey("Lioness") && !PlayerPrefs.HasKey("Sting"))){
				// Exactly one of the two character keys gives half a bar. Only this case assigns
				// the bar while the row is unfinished.
				progressBar[13].sliderValue = 0.5f;
			}
		}

		// Row 14 uses rewards[28] and rewards[29]. Its partial bar follows one character's level.
		if(challenge[14]){
			//Determine sprite colors.
			iconSprite[14].color = Color.white;

			//Determine progress bars.
			progressBar[14].sliderValue = 1f;

			//Determine rewards.
			if(!PlayerPrefs.HasKey("ChallengeReward14")){

				rewardButtons[14].GetComponent<Collider>().enabled = true;
				rewardButtons[14].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[14].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[14].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				rewards[28].GetComponent<UISprite>().color = Color.white;
				rewards[29].GetComponent<UILabel>().color = Color.white;

			} else {

				rewardButtons[14].GetComponent<Collider>().enabled = false;
				rewardButtons[14].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[14].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[14].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				rewards[28].GetComponent<UISprite>().color = Color.gray;
				rewards[29].GetComponent<UILabel>().color = Color.gray;

			}
		} else {

			//Determine sprite colors.
			iconSprite[14].color = Color.gray;

			//Determine rewards.
			rewardButtons[14].GetComponent<Collider>().enabled = false;
			rewardButtons[14].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[14].transform.GetChild(1).GetComponent<UILabel>().text = null;
			rewards[28].GetComponent<UISprite>().color = Color.gray;
			rewards[29].GetComponent<UILabel>().color = Color.gray;

			//Determine progress bars.
			switch(PlayerPrefs.GetInt("Level_"+GameManager.instance.activePlayer)){
				// The key is "Level_" followed by GameManager.instance.activePlayer, so the bar
				// follows the active character, not the higher of the two levels. Levels 1 to 9
				// map to tenths, for example level 7 gives 0.7. A missing key reads as 0.
				case 1:
					progressBar[14].sliderValue = 0.1f;
					break;
				case 2:
					progressBar[14].sliderValue = 0.2f;
					break;
				case 3:
					progressBar[14].sliderValue = 0.3f;
					break;
				case 4:
					progressBar[14].sliderValue = 0.4f;
					break;
				case 5:
					progressBar[14].sliderValue = 0.5f;
					break;
				case 6:
					progressBar[14].sliderValue = 0.6f;
					break;
				case 7:
					progressBar[14].sliderValue = 0.7f;
					break;
				case 8:
					progressBar[14].sliderValue = 0.8f;
					break;
				case 9:
					progressBar[14].sliderValue = 0.9f;
					break;
				// Level 0, or any value outside 1 to 9, leaves the bar unchanged.
				default:
					break;
				}
		}

		// Row 15 uses rewards[30] and rewards[31]. Rows 15 to 17 share ChallengeScore.
		if(challenge[15]){
			//Determine sprite colors.
			iconSprite[15].color = Color.white;

			//Determine progress bars.
			progressBar[15].sliderValue = 1f;

			//Determine rewards.
			if(!PlayerPrefs.HasKey("ChallengeReward15")){

				rewardButtons[15].GetComponent<Collider>().enabled = true;
				rewardButtons[15].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[15].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[15].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				rewards[30].GetComponent<UISprite>().color = Color.white;
				rewards[31].GetComponent<UILabel>().color = Color.white;

			} else {

				rewardButtons[15].GetComponent<Collider>().enabled = false;
				rewardButtons[15].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[15].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[15].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				rewards[30].GetComponent<UISprite>().color = Color.gray;
				rewards[31].GetComponent<UILabel>().color = Color.gray;

			}
		} else {

			//Determine sprite colors.
			iconSprite[15].color = Color.gray;

			//Determine rewards.
			rewardButtons[15].GetComponent<Collider>().enabled = false;
			rewardButtons[15].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[15].transform.GetChild(1).GetComponent<UILabel>().text = null;
			rewards[30].GetComponent<UISprite>().color = Color.gray;
			rewards[31].GetComponent<UILabel>().color = Color.gray;

			//Determine progress bars.
			if(PlayerPrefs.HasKey("ChallengeScore")){
				float total = PlayerPrefs.GetInt("ChallengeScore");
				// For example, a score of 4,000,000 gives 4,000,000 / 10,000,000 = 0.4.
				float percentage = total / 10000000;
				progressBar[15].sliderValue = percentage;
			} else {
				progressBar[15].sliderValue = 0f;
			}
		}

		// Row 16 uses rewards[32] and rewards[33] and the threshold 25,000,000.
		if(challenge[16]){
			//Determine sprite colors.
			iconSprite[16].color = Color.white;
			
			//Determine progress bars.
			progressBar[16].sliderValue = 1f;
			
			//Determine rewards.
			if(!PlayerPrefs.HasKey("ChallengeReward16")){
				
				rewardButtons[16].GetComponent<Collider>().enabled = true;
				rewardButtons[16].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[16].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[16].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				rewards[32].GetComponent<UISprite>().color = Color.white;
				rewards[33].GetComponent<UILabel>().color = Color.white;
				
			} else {
				
				rewardButtons[16].GetComponent<Collider>().enabled = false;
				rewardButtons[16].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[16].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[16].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				rewards[32].GetComponent<UISprite>().color = Color.gray;
				rewards[33].GetComponent<UILabel>().color = Color.gray;
				
			}
		} else {
			
			//Determine sprite colors.
			iconSprite[16].color = Color.gray;
			
			//Determine rewards.
			rewardButtons[16].GetComponent<Collider>().enabled = false;
			rewardButtons[16].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[16].transform.GetChild(1).GetComponent<UILabel>().text = null;
			rewards[32].GetComponent<UISprite>().color = Color.gray;
			rewards[33].GetComponent<UILabel>().color = Color.gray;
			
			//Determine progress bars.
			if(PlayerPrefs.HasKey("ChallengeScore")){
				float total = PlayerPrefs.GetInt("ChallengeScore");
				// For example, 5,000,000 gives 0.2.
				float percentage = total / 25000000;
				progressBar[16].sliderValue = percentage;
			} else {
				progressBar[16].sliderValue = 0f;
			}
		}

		// Row 17 uses rewards[34] and rewards[35] and the top score threshold.
		if(challenge[17]){
			//Determine sprite colors.
			iconSprite[17].color = Color.white;
			
			//Determine progress bars.
			progressBar[17].sliderValue = 1f;
			
			//Determine rewards.
			if(!PlayerPrefs.HasKey("ChallengeReward17")){
				
				rewardButtons[17].GetComponent<Collider>().enabled = true;
				rewardButtons[17].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[17].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[17].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				rewards[34].GetComponent<UISprite>().color = Color.white;
				rewards[35].GetComponent<UILabel>().color = Color.white;
				
			} else {
				
				rewardButtons[17].GetComponent<Collider>().enabled = false;
				rewardButtons[17].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[17].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[17].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				rewards[34].GetComponent<UISprite>().color = Color.gray;
				rewards[35].GetComponent<UILabel>().color = Color.gray;
				
			}

		} else {
			
			//Determine sprite colors.
			iconSprite[17].color = Color.gray;
			
			//Determine rewards.
			rewardButtons[17].GetComponent<Collider>().enabled = false;
			rewardButtons[17].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[17].transform.GetChild(1).GetComponent<UILabel>().text = null;
			rewards[34].GetComponent<UISprite>().color = Color.gray;
			rewards[35].GetComponent<UILabel>().color = Color.gray;
			
			//Determine progress bars.
			if(PlayerPrefs.HasKey("ChallengeScore")){
				float total = PlayerPrefs.GetInt("ChallengeScore");
				// For example, 30,000,000 gives 0.3.
				float percentage = total / 100000000;
				progressBar[17].sliderValue = percentage;
			} else {
				progressBar[17].sliderValue = 0f;
			}

		}

		// Row 18 uses rewards[36] and rewards[37]. Rows 18 to 22 are marker-key challenges with no
		// partial progress.
		if(challenge[18]){
			//Determine sprite colors.
			iconSprite[18].color = Color.white;
			
			//Determine progress bars.
			progressBar[18].sliderValue = 1f;
			
			//Determine rewards.
			if(!PlayerPrefs.HasKey("ChallengeReward18")){
				
				rewardButtons[18].GetComponent<Collider>().enabled = true;
				rewardButtons[18].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[18].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[18].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				rewards[36].GetComponent<UISprite>().color = Color.white;
				rewards[37].GetComponent<UILabel>().color = Color.white;
				
			} else {
				
				rewardButtons[18].GetComponent<Collider>().enabled = false;
				rewardButtons[18].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[18].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[18].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				rewards[36].GetComponent<UISprite>().color = Color.gray;
				rewards[37].GetComponent<UILabel>().color = Color.gray;
				
			}
		} else {
			
			//Determine sprite colors.
			iconSprite[18].color = Color.gray;
			
			//Determine rewards.
			rewardButtons[18].GetComponent<Collider>().enabled = false;
			rewardButtons[18].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[18].transform.GetChild(1).GetComponent<UILabel>().text = null;
			rewards[36].GetComponent<UISprite>().color = Color.gray;
			// With no counter behind this challenge, the bar is simply emptied.
			rewards[37].GetComponent<UILabel>().color = Color.gray;
			
			//Determine progress bars.
			progressBar[18].sliderValue = 0f;
		}

		// Row 19 uses rewards[38] and rewards[39] and the key ChallengeReward19.
		if(challenge[19]){
			//Determine sprite colors.
			iconSprite[19].color = Color.white;
			
			//Determine progress bars.
			progressBar[19].sliderValue = 1f;
			
			//Determine rewards.
			if(!PlayerPrefs.HasKey("ChallengeReward19")){
				
				rewardButtons[19].GetComponent<Collider>().enabled = true;
				rewardButtons[19].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[19].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[19].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				rewards[38].GetComponent<UISprite>().color = Color.white;
				rewards[39].GetComponent<UILabel>().color = Color.white;
				
			} else {
				
				rewardButtons[19].GetComponent<Collider>().enabled = false;
				rewardButtons[19].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[19].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[19].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				rewards[38].GetComponent<UISprite>().color = Color.gray;
				rewards[39].GetComponent<UILabel>().color = Color.gray;
				
			}
		} else {
			
			//Determine sprite colors.
			iconSprite[19].color = Color.gray;
			
			//Determine rewards.
			rewardButtons[19].GetComponent<Collider>().enabled = false;
			rewardButtons[19].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[19].transform.GetChild(1).GetComponent<UILabel>().text = null;
			rewards[38].GetComponent<UISprite>().color = Color.gray;
			rewards[39].GetComponent<UILabel>().color = Color.gray;
			
			//Determine progress bars.
			progressBar[19].sliderValue = 0f;
		}

		// Row 20 uses rewards[40] and rewards[41] and the key ChallengeReward20.
		if(challenge[20]){
			//Determine sprite colors.
			iconSprite[20].color = Color.white;
			
			//Determine progress bars.
			progressBar[20].sliderValue = 1f;
			
			//Determine rewards.
			if(!PlayerPrefs.HasKey("ChallengeReward20")){
				
				rewardButtons[20].GetComponent<Collider>().enabled = true;
				rewardButtons[20].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[20].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[20].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				rewards[40].GetComponent<UISprite>().color = Color.white;
				rewards[41].GetComponent<UILabel>().color = Color.white;
				
			} else {
				
				rewardButtons[20].GetComponent<Collider>().enabled = false;
				rewardButtons[20].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[20].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[20].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				rewards[40].GetComponent<UISprite>().color = Color.gray;
				rewards[41].GetComponent<UILabel>().color = Color.gray;
				
			}
		} else {
			
			//Determine sprite colors.
			iconSprite[20].color = Color.gray;
			
			//Determine rewards.
			rewardButtons[20].GetComponent<Collider>().enabled = false;
			rewardButtons[20].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[20].transform.GetChild(1).GetComponent<UILabel>().text = null;
			rewards[40].GetComponent<UISprite>().color = Color.gray;
			rewards[41].GetComponent<UILabel>().color = Color.gray;
			
			//Determine progress bars.
			progressBar[20].sliderValue = 0f;
		}

		// Row 21 uses rewards[42] and rewards[43] and the key ChallengeReward21.
		if(challenge[21]){
			//Determine sprite colors.
			iconSprite[21].color = Color.white;
			
			//Determine progress bars.
			progressBar[21].sliderValue = 1f;
			
			//Determine rewards.
			if(!PlayerPrefs.HasKey("ChallengeReward21")){
				
				rewardButtons[21].GetComponent<Collider>().enabled = true;
				rewardButtons[21].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[21].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[21].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				rewards[42].GetComponent<UISprite>().color = Color.white;
				rewards[43].GetComponent<UILabel>().color = Color.white;
				
			} else {
				
				rewardButtons[21].GetComponent<Collider>().enabled = false;
				rewardButtons[21].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[21].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[21].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				rewards[42].GetComponent<UISprite>().color = Color.gray;
				rewards[43].GetComponent<UILabel>().color = Color.gray;
				
			}
		} else {
			
			//Determine sprite colors.
			iconSprite[21].color = Color.gray;
			
			//Determine rewards.
			rewardButtons[21].GetComponent<Collider>().enabled = false;
			rewardButtons[21].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[21].transform.GetChild(1).GetComponent<UILabel>().text = null;
			rewards[42].GetComponent<UISprite>().color = Color.gray;
			rewards[43].GetComponent<UILabel>().color = Color.gray;
			
			//Determine progress bars.
			progressBar[21].sliderValue = 0f;
		}
		
		// Row 22 is the last one and uses rewards[44] and rewards[45], so rewards needs at least
		// 46 entries.
		if(challenge[22]){
			//Determine sprite colors.
			iconSprite[22].color = Color.white;
			
			//Determine progress bars.
			progressBar[22].sliderValue = 1f;
			
			//Determine rewards.
			if(!PlayerPrefs.HasKey("ChallengeReward22")){
				
				rewardButtons[22].GetComponent<Collider>().enabled = true;
				rewardButtons[22].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[22].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5");
				rewardButtons[22].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				rewards[44].GetComponent<UISprite>().color = Color.white;
				rewards[45].GetComponent<UILabel>().color = Color.white;
				
			} else {
				
				rewardButtons[22].GetComponent<Collider>().enabled = false;
				rewardButtons[22].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[22].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6");
				rewardButtons[22].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				rewards[44].GetComponent<UISprite>().color = Color.gray;
				rewards[45].GetComponent<UILabel>().color = Color.gray;
				
			}
		} else {
			
			//Determine sprite colors.
			iconSprite[22].color = Color.gray;
			
			//Determine rewards.
			rewardButtons[22].GetComponent<Collider>().enabled = false;
			rewardButtons[22].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[22].transform.GetChild(1).GetComponent<UILabel>().text = null;
			rewards[44].GetComponent<UISprite>().color = Color.gray;
			// Final reward pair. The gray state matches that of the other unfinished rows.
			rewards[45].GetComponent<UILabel>().color = Color.gray;
			
			//Determine progress bars.
			progressBar[22].sliderValue = 0f;
		}
	}
	/// <summary>
	/// Shows or hides challengeArrow based on the cached flags. Run Initialize first so the flags
	/// reflect current PlayerPrefs.
	/// </summary>
	public void DetermineMenu(){
		// True when at least one challenge is complete and its ChallengeRewardN key is absent.
		// This is the same test that enables a reward button in DisplayUpdates, so the arrow
		// appears exactly when some button would be clickable.
		if((challenge[0] && !PlayerPrefs.HasKey("ChallengeReward0")) || (challenge[1] && !PlayerPrefs.HasKey("ChallengeReward1")) || (challenge[2] && !PlayerPrefs.HasKey("ChallengeReward2")) || (challenge[3] && !PlayerPrefs.HasKey("ChallengeReward3")) || (challenge[4] && !PlayerPrefs.HasKey("ChallengeReward4")) || (challenge[5] && !PlayerPrefs.HasKey("ChallengeReward5")) || (challenge[6] && !PlayerPrefs.HasKey("ChallengeReward6")) || (challenge[7] && !PlayerPrefs.HasKey("ChallengeReward7")) || (challenge[8] && !PlayerPrefs.HasKey("ChallengeReward8")) || (challenge[9] && !PlayerPrefs.HasKey("ChallengeReward9")) || (challenge[10] && !PlayerPrefs.HasKey("ChallengeReward10")) || (challenge[11] && !PlayerPrefs.HasKey("ChallengeReward11")) || (challenge[12] && !PlayerPrefs.HasKey("ChallengeReward12")) || (challenge[13] && !PlayerPrefs.HasKey("ChallengeReward13")) || (challenge[14] && !PlayerPrefs.HasKey("ChallengeReward14")) || (challenge[15] && !PlayerPrefs.HasKey("ChallengeReward15")) || (challenge[16] && !PlayerPrefs.HasKey("ChallengeReward16")) || (challenge[17] && !PlayerPrefs.HasKey("ChallengeReward17")) || (challenge[18] && !PlayerPrefs.HasKey("ChallengeReward18")) || (challenge[19] && !PlayerPrefs.HasKey("ChallengeReward19")) || (challenge[20] && !PlayerPrefs.HasKey("ChallengeReward20")) || (challenge[21] && !PlayerPrefs.HasKey("ChallengeReward21")) || (challenge[22] && !PlayerPrefs.HasKey("ChallengeReward22"))){
			// One unclaimed reward is enough to show the arrow.
			challengeArrow.SetActive(true);
		} else {
			// Hidden when every completed challenge has been claimed, or when none is complete.
			challengeArrow.SetActive(false);
		}
	}
}
