// The game's scenes built in code: 0, IntroManager's language picker; 1, the title fly-by, menus, store, run and game over.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static Filler;

public static class GameScene
{
	/// <summary>
	/// The ten language buttons, built under the intro's panel in scene 0 and again under
	/// Panel_Language in scene 1.
	/// </summary>
	const string Flags = "Button_USA Button_ChinaS Button_ChinaT_HongKong Button_ChinaT_Taiwan Button_Japan Button_Mexico Button_Spain Button_France Button_Germany Button_Italy";

	// UIPanels in order: [1] must be UI_GameOver and [7] UI_Armor.
	static readonly string[] Panels = { "UI_Game", "UI_GameOver", "UI_Main", "UI_Tutorial", "UI_Menu", "UI_Abilities", "UI_Store", "UI_Armor",
		"UI_Tournaments", "UI_Stats", "UI_Weapons", "UI_Options", "UI_Pause", "UI_Challenges", "UI_Characters", "UI_NewGame", "UI_Discount", "UI_Cutscene" };

	// Button_SubMenu buttons by the object they sit under.
	static readonly string[] Buttons = {
		"TitleButtons: Button_Discount Button_SetLocalization", "Panel_Language: " + Flags + " Button_CancelLocalization",
		"UI_Menu: Button_Abilities Button_Store Button_Armor Button_Stats Button_Weapons Button_Options Button_Challenges Button_Characters " +
			"Button_Tournaments Button_PlayGameFromMenu Button_Video Button_Share Button_GCAchievements Button_GCLeaderboards",
		"UI_Abilities: Button_BackAbilities", "abilitySetPanel: Button_YesAbility Button_NoAbility",
		"UI_Store: Button_BackStore Button_Shop Button_Video_Store", "storeAssets2: Button_BackPurchase",
		"UI_Armor: Button_BackArmor Button_UpgradeArmor", "armorUpgrades0: Button_UpgradeArmorYes Button_BackArmorUpgrade",
		"UI_Stats: Button_BackStats", "UI_Weapons: Button_BackWeapons", "UI_Challenges: Button_BackChallenges",
		"optionsPanels0: Button_BackOptions Button_Credits Button_Privacy Button_RateGame Button_MoreGames",
		"optionsPanels1: Button_BackCredits", "optionsPanels2: Button_BackPrivacy",
		"UI_Characters: Button_BackCharacters Button_MoveCharacterRight Button_MoveCharacterLeft Button_SelectCharacter",
		"UI_Discount: Button_CloseDiscount", "Panel_Confirm: Button_YesCharacter Button_NoCharacter",
		"pauseUIPanel0: Button_Resume Button_MenuPause Button_Restart", "pauseUIPanel2: Button_YesMenu Button_NoMenu",
		"pauseUIPanel3: Button_YesRestart Button_NoRestart", "gameOverPanels0: Button_SkipSaveMe",
		"gameOverPanels1: Button_RunAgain Button_MenuGameOver Button_Upgrade", "gameOverPanels3: Button_NoGems Button_BackToGameOver",
		"gameOverPanels5: Button_BackFromLevelUp", "gameOverPanels7: Button_MenuUpgrade",
		"tutorialObjects4: Button_RageTutorial", "tutorialObjects5: Button_AttackTutorial" };

	// Where the filler puts the objects of each script's fields, and how many and what they hold (see Filler.Fill).
	static readonly Dictionary<string, string[]> Specs = new Dictionary<string, string[]> {
		{ "UIManager", new[] { "panelGameOver @UI_GameOver", "gameOverStartPosition @UI_GameOver", "gameOverEndPosition @UI_GameOver",
			"pauseStartPosition @UI_Pause", "pauseEndPosition @UI_Pause", "panelPauseButtons @UI_Pause", "panelLevelUp @UI_Game /UILabel",
			"tutorialObjects 11 @UI_Tutorial /UILabel/UISprite/UISprite", "abilityBuyNowLabels 5 @UI_Abilities", "abilityLabels 13 @UI_Abilities UILabel",
			"abilityLabels_Level 5 @UI_Abilities UILabel", "abilityTitles 5 @UI_Abilities UILabel", "ability 6 @UI_Abilities", "abilityCam @UI_Abilities",
			"abilityViewCam @abilityCam", "abilitySetPanel @UI_Abilities", "abilitySetLabel @abilitySetPanel", "abilityParticles 6 @UI_Abilities",
			"locks 3 @UI_Menu", "armorLabels 4 @UI_Armor UILabel", "characterTitle @UI_Characters", "playerArmorS 3 @Player Animation",
			"playerArmorL 3 @Player Animation", "armorUpgrades 14 @UI_Armor UILabel BoxCollider /UISprite", "armorCam @UI_Armor",
			"armorViewCam @UI_Armor", "armorParticle @UI_Armor", "weaponLabelLevel @UI_Weapons UILabel", "weapons 18 @UI_Weapons",
			"playerWeapons_S1 6 @Player MeleeWeaponTrail", "playerWeapons_S2 6 @Player MeleeWeaponTrail", "playerWeapons_S3 6 @Player MeleeWeaponTrail",
			"playerWeapons_L1 12 @Player MeleeWeaponTrail", "playerWeapons_L2 12 @Player MeleeWeaponTrail", "playerWeapons_L3 12 @Player MeleeWeaponTrail",
			"weaponLabels 4 @UI_Weapons", "weaponParticle @UI_Weapons", "optionSliders 3 @UI_Options", "optionsPanels 3 @UI_Options",
			"statLabels 9 @UI_Stats UILabel", "gameOverPanels 8 @UI_GameOver", "gameOverAssets 8 @UI_GameOver UILabel", "levelUpAssets 5 @UI_GameOver UILabel",
			"countDownNumber @gameOverPanels2", "pauseUIPanel 4 @UI_Pause", "challengePanel @UI_Challenges GUI_Position", "storeIAPLabels @UI_Store",
			"purchaseMessage 2 @UI_Store", "purchaseTitle @UI_Store", "storeAssets 5 @UI_Store /UISprite", "bannerAdUI @UI_Game", "freeGemLabels @UI_Menu",
			"mainUIAssets @Panel_Title", "languageIcon @Panel_Title", "checkBox -" } },
		{ "Localization", new[] { "languageIcon -" } },
		{ "Button_Play", new[] { "gameUI -", "mainButtons -" } },
		{ "Button_SubMenu", new[] { "gems -", "coins -", "storeBackButton -", "characterSelectLabel -" } },
		{ "Player_Controller", new[] { "current_piece -", "sting -", "lioness -", "_transform -" } },
		{ "Player_RageManager", new[] { "armorMaterial 6 MeshRenderer", "hairMaterial 6 MeshRenderer" } },
		{ "RageManager", new[] { "rageSlider @UI_Game", "armorNormal 6", "armorGod 6", "hairNormal 2", "hairGod 2" } },
		{ "ScoreManager", new[] { "scoreLabel @UI_Game", "scoreSprite @UI_Game", "scoreLabelGameOverGO @UI_GameOver UILabel" } },
		{ "CoinManager", new[] { "coinLabel @UI_Game", "coinLabelGameOverTotal @UI_GameOver" } },
		{ "XPManager", new[] { "xpSlider @UI_Menu", "levelLabel @UI_Menu" } },
		{ "ChallengesManager", new[] { "gemLabel @UI_Challenges", "coinLabel @UI_Challenges", "challengeArrow @UI_Menu ArrowNotification" } },
		{ "IAP_Manager", new[] { "buttons 11 @UI_Store", "purchaseLabels 11 @UI_Store", "menuLabels 2 @UI_Store", "discountButtons 3 @UI_Discount BoxCollider" } },
		{ "AudioMusic", new[] { "music 3" } },
		{ "Nimus_Particles", new[] { "particles 2" } },
		{ "PiecePrefab", new[] { "EndRightNode -", "NextPath -", "NextPathRight -" } },
		{ "Button_ArmorIcon", new[] { "playerIconGO 6" } } };

	/// <summary>
	/// Each builder runs when Engine loads that build index; index 0 is the language picker and
	/// index 1 the game.
	/// </summary>
	public static void Register()
	{
		Engine.RegisterScene(0, Language);
		Engine.RegisterScene(1, Game);
	}

	// Any object of the scene by name, active or not.
	public static GameObject Named(string name) { return Engine.AllObjects.First(o => o.name == name); }

	/// <summary>
	/// Creates an object named name + "Path" whose iTweenPath is named name, with its nodes in the
	/// given order: Path("CharOut", ...) makes CharOutPath.
	/// </summary>
	public static void Path(string name, params Vector3[] nodes)
	{
		var path = Go(name + "Path", null).AddComponent<iTweenPath>();
		path.pathName = name;
		path.nodes.AddRange(nodes);
	}

	/// <summary>
	/// Makes one object per space-separated name, each under the object found as parent and given
	/// the listed types. Named uses First, so the parent must already exist; an empty types string
	/// adds nothing.
	/// </summary>
	static GameObject[] Make(string parent, string names, string types)
	{
		return names.Split(' ').Select(n => Go(n, Named(parent).transform, types)).ToArray();
	}

	static void Language()
	{
		Go("Localization", null, "Localization");
		Go("PluginsManager", null, "PluginsManager");
		GameObject intro = Go("IntroManager", null, "AudioSource");
		GameObject panel = Go("Panel_Localization", intro.transform);
		// Named finds the panel created just above, so the flag buttons sit under it.
		Make("Panel_Localization", Flags, "BoxCollider Button_SubMenu");
		// The panel starts hidden and is handed to IntroManager by hand.
		panel.SetActive(false);
		intro.AddComponent<IntroManager>().localizationPanel = panel;
		// Fill skips fields that already hold an object, so running FillAll last keeps
		// localizationPanel as set.
		FillAll();
	}

	static void Game()
	{
		// Each manager object is named after its script; the two Audio managers get an AudioSource
		// before their own script.
		foreach (string m in "Localization AudioSound AudioMusic GameManager RageManager ChallengesManager XPManager ScoreManager CoinManager StatsManager IAP_Manager GameCenterAchievements GarbageCollectManager".Split(' '))
			Go(m, null, m.StartsWith("Audio") ? "AudioSource " + m : m);
		GameObject cam = Go("Main Camera", null, "Camera Camera_FollowPlayer Camera_IntroFlyBy");
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0f, 40f, -260f);
		GameObject player = Go("Player", null, "CharacterController Player_Controller Player_Life Player_Particles Player_RageManager Player_Battle");
		player.tag = "Player";
		player.layer = 9;
		player.transform.position = new Vector3(0f, 3f, -125f);
		player.GetComponent<CharacterController>().center = new Vector3(0f, 1f, 0f);
		player.GetComponent<Player_Controller>().rotation_speed = 10f;
		// A point 4 up and 1 behind the player, which the follow camera tracks.
		GameObject target = Go("CameraTarget", player.transform);
		target.transform.localPosition = new Vector3(0f, 4f, -1f);
		cam.GetComponent<Camera_FollowPlayer>().target = target.transform;
		GameObject dragon = Go("Dragon", null, "DragonController");
		dragon.transform.position = new Vector3(0f, 30f, -150f);
		cam.GetComponent<Camera_IntroFlyBy>().dragon = dragon.GetComponent<DragonController>();
		GameObject nimus = Go("Nimus", null, "Nimus_Controller Nimus_Particles Animation StaggerSpeed");
		nimus.tag = "Nimus";
		nimus.transform.position = new Vector3(0f, 3f, -145f);
		// Holds the Lioness and Sting animations and starts inactive; UI hands it to UIManager as
		// choosePlayer.
		GameObject choose = Go("PlayerChoose", null);
		choose.transform.position = new Vector3(0f, 0.41f, -100f);
		var select = choose.AddComponent<PlayerSelect>();
		select.lioness = (Animation)Add(Go("Lioness", choose.transform), typeof(Animation));
		select.sting = (Animation)Add(Go("Sting", choose.transform), typeof(Animation));
		choose.SetActive(false);
		// The four camera paths chain end to start: CameraIntro ends at (0, 7.634, -60.77), where
		// CharSelect begins; CharSelect ends at (0, 4, -62), where CharOut begins; CharOut ends at
		// (0, 7, -60), where IntroOut begins.
		Path("CameraIntro", cam.transform.position, new Vector3(40f, 25f, -150f), new Vector3(0f, 7.634f, -60.77f));
		Path("CharSelect", new Vector3(0f, 7.634f, -60.77f), new Vector3(0f, 4f, -62f));
		Path("CharOut", new Vector3(0f, 4f, -62f), new Vector3(0f, 7f, -60f));
		Path("IntroOut", new Vector3(0f, 7f, -60f), new Vector3(0f, 6f, -90f), new Vector3(0f, 5f, -40f));
		Go("SkyBox", null, "MeshRenderer").tag = "SkyBox";
		Go("Background", null, "MeshRenderer SkyboxRotation").tag = "Background";
		Go("Gestures", null, "IT_Gesture");
		// Named finds the GameManager made in the manager loop above.
		GameManager game = Named("GameManager").GetComponent<GameManager>();
		game.introScenery = Go("IntroScenery", null);
		game.introGrass = Go("IntroGrass", null);
		game.nimus2_3 = new[] { Go("Nimus2", null, "NimusReset"), Go("Nimus3", null, "NimusReset") };
		// UI must run after Player exists, because several UIManager specs place objects under
		// @Player.
		UI(choose);
		// Track.Build runs after UI and before FillAll, so the track's scripts are filled in the
		// same sweep.
		Track.Build(Go("TrackPool", null, "TrackPool").GetComponent<TrackPool>(), game);
		// FillAll has to run before the material loop, since armorMaterial's six MeshRenderer
		// objects come from the Player_RageManager spec.
		FillAll();
		// Armor pieces 1 and 2 carry a second material slot, for the hair.
		foreach (GameObject a in player.GetComponent<Player_RageManager>().armorMaterial.Skip(1).Take(2))
			a.GetComponent<Renderer>().materials = new[] { new Material(), new Material() };
	}

	static void UI(GameObject choose)
	{
		GameObject root = Go("UI Root", null, "UIManager");
		root.transform.position = new Vector3(0f, -1000f, 0f);
		Go("UI Camera", root.transform, "Camera UIOrthoCamera");
		UIManager ui = root.GetComponent<UIManager>();
		// Panels are made in the Panels order, so UIPanels[1] is UI_GameOver and UIPanels[7] is
		// UI_Armor.
		ui.UIPanels = Panels.Select(p => Go(p, root.transform)).ToArray();
		ui.choosePlayer = choose;
		// An empty types string gives both panels no components.
		ui.mainUIPanels = Make("UI_Main", "Panel_Title Panel_Language", "");
		// Seven slots, of which six are set by hand; slot 5 stays null until Fill, which makes
		// "mainUIAssets5" under Panel_Title from the spec "mainUIAssets @Panel_Title".
		ui.mainUIAssets = new GameObject[7];
		ui.mainUIAssets[2] = Go("Logo", Named("Panel_Title").transform, "UITexture");
		Go("LogoGlow", ui.mainUIAssets[2].transform);
		ui.mainUIAssets[3] = Go("Button_NewGame", Named("Panel_Title").transform, "BoxCollider Button_Play");
		ui.mainUIAssets[4] = Go("BlackBG", Named("Panel_Title").transform, "UISprite");
		// The language and discount buttons are [6], shown by EnableMainUI and Button_Home, never by the fly-by; [5] is a plain object.
		ui.mainUIAssets[6] = Go("TitleButtons", Named("Panel_Title").transform);
		ui.mainUIAssets[0] = Go("Button_Play", Named("Panel_Title").transform, "BoxCollider Button_Play");
		ui.mainUIAssets[1] = Go("Button_Menu", Named("Panel_Title").transform, "BoxCollider Button_SubMenu");
		// The "-" specs for Button_Play stop Fill from giving Button_NewGame's own Button_Play a
		// gameUI or mainButtons, so only this button gets them.
		ui.mainUIAssets[0].GetComponent<Button_Play>().gameUI = Named("UI_Game");
		ui.mainUIAssets[0].GetComponent<Button_Play>().mainButtons = new[] { ui.mainUIAssets[0], ui.mainUIAssets[1], ui.mainUIAssets[6] };
		// Four entries in order: [0] Label_ChooseHero, [1] Panel_Confirm, [2] Button_Sting, [3]
		// Button_Lioness.
		ui.newGameAssets = new[] { Go("Label_ChooseHero", Named("UI_NewGame").transform, "UILabel"), Go("Panel_Confirm", Named("UI_NewGame").transform) }
			.Concat(Make("UI_NewGame", "Button_Sting Button_Lioness", "BoxCollider Button_SubMenu")).ToArray();
		// Both objects are named Button_Pause, and Named or "click" finds only the first match;
		// both start inactive.
		ui.pauseButtons = Make("UI_Game", "Button_Pause Button_Pause", "BoxCollider Button_SubMenu");
		foreach (GameObject b in ui.pauseButtons) b.SetActive(false);
		ui.iconArmor = Make("UI_Armor", "Sting1_Icon Sting2_Icon Sting3_Icon Lioness1_Icon Lioness2_Icon Lioness3_Icon", "Animation IconAnimation_Idle");
		ui.characterIcon = Make("UI_Characters", "Sting1_Icon Lioness1_Icon", "Animation IconAnimation_Idle");
		ui.abilityButtons = Make("UI_Abilities", "Button_Ability1 Button_Ability2 Button_Ability3 Button_Ability4 Button_Ability5 Button_Ability6", "BoxCollider Button_Ability");
		foreach (GameObject b in ui.abilityButtons) Go("Sprite", b.transform, "UISprite");
		// Each collider is the BoxCollider added by the type list.
		ui.abilityButtonColliders = ui.abilityButtons.Select(b => b.GetComponent<Collider>()).ToArray();
		// Nine slots with [7] set by hand as a slider; Fill makes the other eight (statLabels0,
		// statLabels1 and so on) under UI_Stats, each with a UILabel.
		ui.statLabels = new GameObject[9];
		ui.statLabels[7] = Go("statSlider", Named("UI_Stats").transform, "UISlider");
		// Fill gives the other seven slots UILabel objects under UI_GameOver.
		ui.gameOverAssets = new GameObject[8];
		ui.gameOverAssets[4] = Go("xpSlider", Named("UI_GameOver").transform, "UISlider");
		// Each "@Name" parent is looked up with First at the moment its field is reached, so a
		// spec such as "countDownNumber @gameOverPanels2" needs gameOverPanels filled before it.
		Fill(ui, Specs["UIManager"]);
		// The in-run level-up banner: hidden until LowerLevelUp drops it.
		ui.panelLevelUp.GetChild(0).gameObject.AddComponent<UILocalize>().key = "go18";
		// GetChild(0) above is the single child that the "/UILabel" spec gave the banner.
		ui.panelLevelUp.gameObject.SetActive(false);
		// The "/UILabel/UISprite/UISprite" spec gives each tutorial entry three children: 0 a
		// label, 1 and 2 sprites; the Mesh goes under entry 3's second sprite.
		Go("Mesh", ui.tutorialObjects[3].transform.GetChild(2), "MeshRenderer");
		// Entries 0 to 5 get keys tutorial1 to tutorial6 on their label child; i = 0 gives
		// "tutorial1".
		for (int i = 0; i < 6; i++)
		{
			GameObject label = ui.tutorialObjects[i].transform.GetChild(0).gameObject;
			label.AddComponent<UILocalize>().key = "tutorial" + (i + 1);
			label.AddComponent<SetFont>();
		}
		Go("Button_EnemyTutorial", ui.tutorialObjects[7].transform, "BoxCollider EnemyLevelTriggerTutorial");
		// These panels exist only after Fill, so hiding them must follow it.
		ui.gameOverPanels[0].SetActive(false);
		ui.optionsPanels[2].SetActive(false);
		// The revive button sits under the hidden gameOverPanels0, so "click" cannot find it until
		// that panel is shown.
		Go("Button_GemRevive", ui.gameOverPanels[0].transform, "BoxCollider Button_GemRevive");
		// Each entry is "Parent: names"; parents such as optionsPanels0 or gameOverPanels1 come
		// from Fill, so this loop must follow it.
		foreach (string line in Buttons)
		{
			string[] parts = line.Split(": ");
			Make(parts[0], parts[1], "BoxCollider Button_SubMenu");
		}
		// Button_RunAgain exists only once the loop above has made it.
		Go("Label_RunAgain", Named("Button_RunAgain").transform, "UILabel ButtonLabelSize");
		// The checkBox spec is "-", so this hand-made checkbox under optionsPanels0 is the only
		// one.
		ui.checkBox = Go("Checkbox_Tutorial", ui.optionsPanels[0].transform, "BoxCollider UICheckbox Options_UI").GetComponent<UICheckbox>();
		ui.armorButtonColliders = Make("UI_Armor", "Button_Buy_Equip Button_Left Button_Right", "BoxCollider Button_ArmorIcon").Select(b => b.GetComponent<Collider>()).ToArray();
		GameObject[] weaponButtons = Make("UI_Weapons", "Button_Buy_Equip Button_Left Button_Right", "BoxCollider Button_WeaponIcon");
		GameObject coins = Go("Label_Coins", Named("UI_Menu").transform, "UILabel");
		GameObject gems = Go("Label_Gems", Named("UI_Menu").transform, "UILabel");
		UILabel selectLabel = Go("Label_SelectChar", Named("Panel_Confirm").transform, "UILabel").GetComponent<UILabel>();
		// Every Button_SubMenu shares the same coin, gem and confirm labels; the "-" specs on
		// these fields keep FillAll from giving each button objects of its own.
		foreach (Button_SubMenu b in Engine.AllObjects.Select(o => o.GetComponent<Button_SubMenu>()).Where(b => b != null))
		{
			b.coins = coins.GetComponent<UILabel>();
			b.gems = gems.GetComponent<UILabel>();
			b.characterSelectLabel = selectLabel;
			b.storeBackButton = Named("Button_BackStore");
		}
		// The characters screen writes Select/Buy on its Select button; the armor screen's upgrade button and the upgrade
		// panel's Yes are armorUpgrades 10 and 9; the armor's "need more coins" pop-up waits hidden.
		UILabel selectCaption = Go("Label", Named("Button_SelectCharacter").transform, "UILabel").GetComponent<UILabel>();
		// These three buttons are then switched to the Select button's caption instead of
		// Label_SelectChar.
		foreach (string n in new[] { "Button_Characters", "Button_MoveCharacterRight", "Button_MoveCharacterLeft" })
			Named(n).GetComponent<Button_SubMenu>().characterSelectLabel = selectCaption;
		// Slots 9 and 10 replace the objects Fill made with the buttons from the Buttons list,
		// which lack the "/UISprite" child, so each gets a Sprite below.
		ui.armorUpgrades[9] = Named("Button_UpgradeArmorYes");
		ui.armorUpgrades[10] = Named("Button_UpgradeArmor");
		foreach (GameObject b in ui.armorUpgrades.Skip(9).Take(2)) Go("Sprite", b.transform, "UISprite");
		GameObject coinPopUp = Go("CoinPopUp", Named("UI_Armor").transform);
		coinPopUp.SetActive(false);
		// All three armor buttons share one setup: Buy/Equip is the first collider's object,
		// armorLabels [0] the title, [1] the level, and [2] and [3] the stats, from the four-entry
		// spec.
		foreach (Collider c in ui.armorButtonColliders)
		{
			var icon = c.GetComponent<Button_ArmorIcon>();
			icon.button_Buy_Equip = ui.armorButtonColliders[0].gameObject;
			icon.armorTitle = ui.armorLabels[0];
			icon.labelLevelGO = ui.armorLabels[1];
			icon.statLabel = new[] { ui.armorLabels[2], ui.armorLabels[3] };
			icon.menuCoinLabel = coins;
			icon.playerIconGO = ui.iconArmor;
			icon.coinPopUp = coinPopUp;
		}
		// Likewise, weaponLabels [0] is the title and [1] and [2] the stats; every weapon button
		// points at Button_Buy_Equip.
		foreach (GameObject w in weaponButtons)
		{
			var icon = w.GetComponent<Button_WeaponIcon>();
			icon.button_Buy_Equip = weaponButtons[0];
			icon.weaponTitle = ui.weaponLabels[0].gameObject;
			icon.labelLevel = ui.weaponLabelLevel.GetComponent<UILabel>();
			icon.statLabel = new[] { ui.weaponLabels[1].gameObject, ui.weaponLabels[2].gameObject };
			icon.menuCoinLabel = coins;
		}
		foreach (GameObject b in new[] { ui.armorButtonColliders[0].gameObject, weaponButtons[0] })
		{
			Go("Sprite", b.transform, "UISprite");
			Go("Label", b.transform, "UILabel");
		}
		foreach (Button_Ability b in ui.abilityButtons.Select(b => b.GetComponent<Button_Ability>())) b.menuCoinLabel = coins;
		// IntroScenery was made in Game before UI was called.
		Go("Button_Home", Named("UI_Menu").transform, "BoxCollider Button_Home").GetComponent<Button_Home>().introGO = Named("IntroScenery");
		Go("Button_StatInfo", Named("UI_Stats").transform, "BoxCollider StatsHover");
		// abilityCam is one of the objects Fill made under UI_Abilities.
		Go("ScrollList", ui.abilityCam.transform, "ScrollBar");
		Go("RageOrb", Named("UI_Game").transform, "OrbPosition");
		// Localization's own "-" spec leaves this field empty, so it shares the object UIManager's
		// languageIcon spec made.
		Named("Localization").GetComponent<Localization>().languageIcon = ui.languageIcon;
		var challenges = Named("ChallengesManager").GetComponent<ChallengesManager>();
		// There are 23 challenge rows and twice as many reward slots: row i owns rewards 2i (icon)
		// and 2i+1 (label), so row 4 owns 8 and 9.
		challenges.progressBar = new UISlider[23];
		challenges.iconSprite = new UISprite[23];
		challenges.rewardButtons = new GameObject[23];
		challenges.rewards = new GameObject[46];
		for (int i = 0; i < 23; i++)
		{
			// Rows go under challengePanel, which its spec made carrying a GUI_Position.
			Transform row = Go("Challenge" + (i + 1), ui.challengePanel.transform).transform;
			challenges.progressBar[i] = Go("Progress", row, "UISlider").GetComponent<UISlider>();
			challenges.iconSprite[i] = Go("Icon", row, "UISprite").GetComponent<UISprite>();
			challenges.rewards[2 * i] = Go("RewardIcon", row, "UISprite");
			challenges.rewards[2 * i + 1] = Go("RewardLabel", row, "UILabel");
			challenges.rewardButtons[i] = Go("Button_Collect", row, "BoxCollider Button_Collect");
			Go("Sprite", challenges.rewardButtons[i].transform, "UISprite");
			Go("Label", challenges.rewardButtons[i].transform, "UILabel");
		}
		var iap = Named("IAP_Manager").GetComponent<IAP_Manager>();
		iap.buttonBack = Named("Button_BackStore").GetComponent<Collider>();
		ui.storeAssets[0].gameObject.AddComponent<GUI_Position>();
	}

	// Fills every script of the scene, and those the filling adds, as the Inspector left them.
	static void FillAll()
	{
		// Fill can add new game scripts through spec type lists, so the sweep repeats until a pass
		// finds no unfilled script; done keeps each script from being filled twice.
		var done = new HashSet<MonoBehaviour>();
		while (true)
		{
			// Only scripts from GameManager's assembly are filled.
			MonoBehaviour[] todo = Engine.AllObjects.SelectMany(o => o.GetComponents<MonoBehaviour>())
				.Where(m => m.GetType().Assembly == typeof(GameManager).Assembly && !done.Contains(m)).ToArray();
			if (todo.Length == 0) return;
			foreach (MonoBehaviour m in todo)
			{
				string[] spec;
				// With no spec, each eligible field gets one new object named after it, and an
				// array gets one entry.
				Specs.TryGetValue(m.GetType().Name, out spec);
				Fill(m, spec ?? new string[0]);
				done.Add(m);
			}
		}
	}
}
