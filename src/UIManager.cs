/*
 * Switches the game's named UI panels on and off and fills them from PlayerPrefs, XPManager,
 * StatsManager and the IAP manager. It also equips the saved armor and weapon models on the
 * player. Other scripts reach it through the static instance set in Awake. Start flags the screen
 * size, finds the tagged player and equips gear, so the equip calls need Start to have run. The
 * game-over screen runs a chain of coroutines started by name: score, coins and the XP bar, then a
 * high-score banner or a level-up reward that counts coins or gems into the saved totals. Tutorial
 * steps advance one per call and share their fade targets with the two fade coroutines.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Nearly every array below is read by fixed index, so the order of elements set in the Inspector
/// is part of the contract. Reordering them changes which object each method shows, hides or
/// labels.
/// </summary>
public class UIManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake and read both by other scripts and by this class itself
    /// (instance.UIPanels, instance.abilityParticles). If two UIManagers exist, the one whose Awake
    /// runs last wins.
    /// </summary>
    public static UIManager instance;
    [Space]
    public GameObject[] UIPanels;

    /// <summary>
    /// NonSerialized keeps Unity from saving or restoring this array, so the twenty keys always
    /// come from the initializer below, even if the scene was saved with other values.
    /// </summary>
    [NonSerialized]
    public string[] titleString = {
        "Label_Title1",
        "Label_Title2",
        "Label_Title3",
        "Label_Title4",
        "Label_Title5",
        "Label_Title6",
        "Label_Title7",
        "Label_Title8",
        "Label_Title9",
        "Label_Title10",
        "Label_Title11",
        "Label_Title12",
        "Label_Title13",
        "Label_Title14",
        "Label_Title15",
        "Label_Title16",
        "Label_Title17",
        "Label_Title18",
        "Label_Title19",
        "Label_Title20"
    };

    [Space]
    public Transform panelGameOver;
    public Transform gameOverStartPosition;
    public Transform gameOverEndPosition;
    public Transform pauseStartPosition;
    public Transform pauseEndPosition;
    public Transform panelPauseButtons;
    /// <summary>
    /// Slid 300 local units down by LowerLevelUp and back up by RaiseLevelUp. The offsets are
    /// relative, so each start position is read from wherever the panel is when the coroutine
    /// starts.
    /// </summary>
    public Transform panelLevelUp;
    [Space]
    public GameObject[] tutorialObjects;
    [NonSerialized]
    public int tutorialCount = 0;
    /// <summary>
    /// Scratch colors rewritten every frame by FadeInUI and FadeOutUI. They are fields rather than
    /// locals, so both coroutines write the same values.
    /// </summary>
    Color startColor;
    Color startColor2;
    Color startColor3;
    Color endColor;
    Color endColor2;
    Color endColor3;
    /// <summary>
    /// Targets of the fade coroutines, set by each tutorial step before FadeInUI starts.
    /// fadeObject1 is used without a null check and needs a UILabel; fadeObject2 and fadeObject3
    /// may be null and are then skipped.
    /// </summary>
    GameObject fadeObject1;
    GameObject fadeObject2;
    GameObject fadeObject3;
    [NonSerialized]
    public bool resumeTutorial = false;   
    [Space]
    public UILabel[] abilityBuyNowLabels;
    /// <summary>
    /// Grouped per unlockable ability: slots 0-2, 3-5, 6-7, 8-10 and 11-12 go with abilities 1 to
    /// 5. Each group is shown or hidden together by the level check in EnableAbilitiesUI.
    /// </summary>
    public GameObject[] abilityLabels;
    /// <summary>
    /// abilityLabels_Level, abilityTitles and abilityBuyNowLabels all use slot i for ability i+1.
    /// abilityButtons and ability use the ability's own index, 1 to 5.
    /// </summary>
    public GameObject[] abilityLabels_Level;
    public GameObject[] abilityButtons;
    public GameObject[] abilityTitles;
    /// <summary>
    /// Indexed in the same order as the RageAbility names in EnableAbilitiesUI: 0 Protection, 1
    /// FrenziedBlade, 2 KingOfThieves, 3 SwiftRunner, 4 FavorOfGods, 5 Faedora.
    /// </summary>
    public UILabel[] ability;
    public Camera abilityCam;
    public Transform abilityViewCam;
    public GameObject abilitySetPanel;
    public UILabel abilitySetLabel;
    public string newAbility;
    /// <summary>
    /// Every element is switched off by EnableAbilitiesUI and by DeactivateParticleAbilities.
    /// </summary>
    public GameObject[] abilityParticles;
    public Collider[] abilityButtonColliders;
    /// <summary>
    /// Slot 0 is hidden when the armor screen opens and slot 2 when the weapon screen opens.
    /// </summary>
    public GameObject[] locks;
    [Space]
    public int armorCountSting;
    public int armorCountLioness;
    public GameObject[] armorLabels;
    public GameObject[] iconArmor;
    public GameObject[] characterIcon;
    public int positionInt;
    public UILabel characterTitle;
    /// <summary>
    /// Armor models for the two characters, indexed by the saved CurrentArmor_ value 0 to 2. When
    /// the player and value match a case, EquipCurrentArmor leaves exactly one model active across
    /// both arrays.
    /// </summary>
    public GameObject[] playerArmorS;
    public GameObject[] playerArmorL;
    public GameObject[] armorUpgrades;
    public Camera armorCam;
    public GameObject armorViewCam;
    /// <summary>
    /// Hidden whenever the armor screen opens, and by DeactivateParticleArmor.
    /// </summary>
    public GameObject armorParticle;
    public Collider[] armorButtonColliders; 
    [Space]
    public int weaponCount;
    public GameObject weaponLabelLevel;
    public GameObject[] weapons;
    /// <summary>
    /// One array per Sting armor: S1 for armor 0, S2 for armor 1 and S3 for armor 2. Each is
    /// indexed directly by weapon number 0 to 5.
    /// </summary>
    public GameObject[] playerWeapons_S1;
    public GameObject[] playerWeapons_S2;
    public GameObject[] playerWeapons_S3;
    /// <summary>
    /// One array per Lioness armor, L1 to L3 for armor 0 to 2. Each weapon is a pair of objects, so
    /// weapon w uses slots 2w and 2w+1; weapon 5 uses 10 and 11.
    /// </summary>
    public GameObject[] playerWeapons_L1;
    public GameObject[] playerWeapons_L2;
    public GameObject[] playerWeapons_L3;
    public UILabel[] weaponLabels;
    public GameObject weaponParticle;
    [Space]
    public UICheckbox checkBox;
    /// <summary>
    /// Slot 0 is sensitivity, 1 music volume and 2 sound volume, all loaded from PlayerPrefs by
    /// Options.
    /// </summary>
    public UISlider[] optionSliders;
    [Space]
    public GameObject[] optionsPanels;                    
    /// <summary>
    /// Slots 0 to 6 and 8 hold UILabels and slot 7 a UISlider, filled by Stats in that order.
    /// </summary>
    public GameObject[] statLabels;
    [Space]
    public GameObject[] gameOverPanels; 
    /// <summary>
    /// Slot 0 is the gem total label, 1 the coin total label, 2 the score, 3 the run's coins, 4 the
    /// XP slider and 7 the XP percent. Slots 5 and 6 are hidden at the start of the sequence and
    /// shown, with any other inactive slot, when it ends without a level-up.
    /// </summary>
    public GameObject[] gameOverAssets;
    /// <summary>
    /// Slot 0 holds the level-up message, 1 the reward amount that flies to the total and 2 the
    /// reward group. Slot 3 is shown for coin rewards and slot 4 for gem rewards.
    /// </summary>
    public GameObject[] levelUpAssets;
    /// <summary>
    /// These three flags pick the game-over panel in EnableGameOverUI. canGetGem wins over revive,
    /// and canShowGem only counts when the other two are false.
    /// </summary>
    public bool canShowGem;
    public UILabel countDownNumber;
    public bool revive;
    public bool canGetGem;
    [Space]
    public GameObject[] pauseUIPanel;
    /// <summary>
    /// After the revive countdown, slot 0 is shown when a ProVersion key exists and slot 1
    /// otherwise.
    /// </summary>
    public GameObject[] pauseButtons;
    [Space]
    public GameObject challengePanel;
    [Space]
    private GameObject player;
    /// <summary>
    /// Kept inactive from Start until ChooseCharacter turns it on.
    /// </summary>
    public GameObject choosePlayer;
    public GameObject[] newGameAssets;
    [Space]
    public GameObject[] mainUIAssets;
    /// <summary>
    /// Slot 0 is the main page and slot 1 the localization page; EnableMainUI and
    /// EnableLocalizationUI swap between them.
    /// </summary>
    public GameObject[] mainUIPanels;
    [Space]
    public UILabel[] storeIAPLabels;
    public UILabel[] purchaseMessage;
    public UILabel[] purchaseTitle;
    [Space]
    public Transform[] storeAssets;
    [Space]
    [NonSerialized]
    public bool is960x640 = false;
    [NonSerialized]
    public bool is1136x640 = false;
    [NonSerialized]
    public bool is1024x768 = false;
    [NonSerialized]
    public bool is600x1024 = false;
    [NonSerialized]
    public bool is1200x1920 = false;
    [NonSerialized]
    public bool is720x1280 = false;
    [NonSerialized]
    public bool is480x800 = false;
    [NonSerialized]
    public bool is1440x2880 = false;
    [Space]
    public UISprite languageIcon;
    [Space]
    public GameObject[] bannerAdUI;
    public UILabel[] freeGemLabels;

    //Game Over Screen //
    int s;
    /// <summary>
    /// Same role as s, for the run's coins in RaiseCoin.
    /// </summary>
    int c;
    /// <summary>
    /// Label scales captured before any pulse, so each pulse returns exactly to them.
    /// </summary>
    Vector3 sScale;
    Vector3 cScale;
    /// <summary>
    /// Durations in seconds set by StartGameOverSequence: 0.5 for counts and slides, 0.25 for each
    /// half of a pulse and 1 for the XP bar. They stay 0 until it runs, and a timed loop with a
    /// duration of 0 runs no frames.
    /// </summary>
    float goDuration;
    float scaleDuration;
    float xpDuration;
    /// <summary>
    /// Holds the new saved total, not the reward itself: the current CoinTotal or GemTotal plus the
    /// level's reward.
    /// </summary>
    int coinReward;
    int gemReward;
    /// <summary>
    /// Slide path of gameOverPanels[5] in LevelUpReward, from x -1000 to x 0 at the panel's own y
    /// and z.
    /// </summary>
    Vector3 startPosRewards;
    Vector3 endPosRewards;
    /// <summary>
    /// Value shown while CountUpCoin or CountUpGem runs; both coroutines write it.
    /// </summary>
    int coinR;

	// Use this for initialization
	void Awake () 
    {
        // Set in Awake rather than Start, so other scripts can use instance from their own Start.
        instance = this;
	}

    void Start()
    {   
        // Only exact portrait matches count, because width is always the smaller side here. A
        // device reporting 960 by 640 matches nothing.
        if (Screen.width == 640 && Screen.height == 960)
        {
            is960x640 = true;
        }

        if (Screen.width == 640 && Screen.height == 1136)
        {
            is1136x640 = true;
        }

        // Three sizes with a 3:4 width-to-height ratio share this flag.
        if (Screen.width == 768 && Screen.height == 1024 || Screen.width == 1536 && Screen.height == 2048 || Screen.width == 1152 && Screen.height == 1536)
        {
            is1024x768 = true;
        }

        if (Screen.width == 600 && Screen.height == 1024)
        {
            is600x1024 = true;
        }

        // Four sizes with a 5:8 ratio share this flag, for example 800 by 1280 and 1600 by 2560.
        if (Screen.width == 1200 && Screen.height == 1920 || Screen.width == 800 && Screen.height == 1280 || Screen.width == 1600 && Screen.height == 2560 || Screen.width == 900 && Screen.height == 1440)
        {
            is1200x1920 = true;
        }

        // Covers sizes with a 9:16 ratio, plus 480 by 854, which is close to it. The 972 by 1728
        // pair is written height first but tests the same width and height.
        if (Screen.width == 720 && Screen.height == 1280 || Screen.width == 1080 && Screen.height == 1920 || Screen.width == 540 && Screen.height == 960 || Screen.width == 810 && Screen.height == 1440 || Screen.width == 480 && Screen.height == 854 || Screen.height == 1728 && Screen.width == 972 || Screen.width == 1440 && Screen.height == 2560)
        {
            is720x1280 = true;
        }

        if (Screen.width == 480 && Screen.height == 800)
        {
            is480x800 = true;
        }

        // Sizes with a 1:2 ratio. This is the only flag that also changes layout here.
        if (Screen.width == 1440 && Screen.height == 2880 || Screen.width == 720 && Screen.height == 1440)
        {
            is1440x2880 = true;
            mainUIAssets[2].transform.localScale = new Vector3(400,400,1);
        }
        player = GameObject.FindWithTag("Player");
        // Hidden here; ChooseCharacter turns it back on.
        choosePlayer.SetActive(false);
        // Both equip calls build their PlayerPrefs keys from whatever activePlayer GameManager
        // holds at this point.
        EquipCurrentArmor();
        EquipCurrentWeapon();             
    }                        

    public void SetPrefs()
    {
        // Each default is written only when its key is missing, so existing saved choices for the
        // active character survive. Keys are built as prefix plus character name, such as
        // "CurrentArmor_Sting".
        if (!PlayerPrefs.HasKey("CurrentArmor_" + GameManager.instance.activePlayer))
        {
            PlayerPrefs.SetInt("CurrentArmor_" + GameManager.instance.activePlayer, 0);
        }

        // Seeds Armor0_<character>, and below Weapon0_<character>, with 1 only when absent.
        if (!PlayerPrefs.HasKey("Armor0_" + GameManager.instance.activePlayer))
        {
            PlayerPrefs.SetInt("Armor0_" + GameManager.instance.activePlayer, 1);
        }

        if (!PlayerPrefs.HasKey("CurrentWeapon_" + GameManager.instance.activePlayer))
        {
            PlayerPrefs.SetInt("CurrentWeapon_" + GameManager.instance.activePlayer, 0);
        }

        if (!PlayerPrefs.HasKey("Weapon0_" + GameManager.instance.activePlayer))
        {
            PlayerPrefs.SetInt("Weapon0_" + GameManager.instance.activePlayer, 1);
        }

        // Unlike the keys above, RageAbility is reset to "Protection" on every call, both in
        // PlayerPrefs and in RageManager, so the two stay equal.
        PlayerPrefs.SetString("RageAbility", "Protection");
        RageManager.instance.rageAbility = "Protection";
    }

    public void EquipCurrentArmor()
    {
        
        // A saved CurrentArmor_ value of 0 to 2 picks the model index; any other value matches no
        // case and changes nothing. Without the key, the method falls back to index 0, exactly as
        // in case 0.
        if (PlayerPrefs.HasKey("CurrentArmor_" + GameManager.instance.activePlayer))
            {
                switch (PlayerPrefs.GetInt("CurrentArmor_" + GameManager.instance.activePlayer))
                {
                    case 0: //Armor 0
                        // Only "Sting" and "Lioness" are handled; any other activePlayer value
                        // leaves all models unchanged.
                        if (GameManager.instance.activePlayer == "Sting")
                        {
                            // The chosen model is skipped rather than switched off and on again,
                            // so if it is already active it stays active without being toggled.
                            foreach (GameObject g in playerArmorS)
                            {
                                if (g != playerArmorS[0])
                                { 
                                    g.SetActive(false);
                                }
                            }
                            // The other character's models are all hidden, so only one armor model
                            // stays visible across both arrays.
                            foreach (GameObject g in playerArmorL)
                            {                                
                                g.SetActive(false);                                
                            }
                            playerArmorS[0].SetActive(true);                  
                            // Assigned before CacheAnimations is called, so that call runs with
                            // the Animation of the model just shown.
                            player.GetComponent<Player_Controller>().sting = playerArmorS[0].GetComponent<Animation>();
                            player.GetComponent<Player_Controller>().CacheAnimations();
                        }
                        else if (GameManager.instance.activePlayer == "Lioness")
                        {
                            foreach (GameObject g in playerArmorL)
                            {
                                if (g != playerArmorL[0])
                                {
                                    g.SetActive(false);
                                }
                            }
                            foreach (GameObject g in playerArmorS)
                            {
                                g.SetActive(false);
                            }
                            playerArmorL[0].SetActive(true);
                            // Same pattern for Lioness, writing the controller's lioness field
                            // instead of sting.
                            player.GetComponent<Player_Controller>().lioness = playerArmorL[0].GetComponent<Animation>();                                                      
                            player.GetComponent<Player_Controller>().CacheAnimations();
                        }
                        break;

                    case 1: //Armor 1
                        if (GameManager.instance.activePlayer == "Sting")
                        {
                            foreach (GameObject g in playerArmorS)
                            {
                                if (g != playerArmorS[1])
                                { 
                                    g.SetActive(false);
                                }
                            }
                            foreach (GameObject g in playerArmorL)
                            {                                
                                g.SetActive(false);                                
                            }
                            playerArmorS[1].SetActive(true);                  
                            player.GetComponent<Player_Controller>().sting = playerArmorS[1].GetComponent<Animation>();
                            player.GetComponent<Player_Controller>().CacheAnimations();
                        }
                        else if (GameManager.instance.activePlayer == "Lioness")
                        {
                            foreach (GameObject g in playerArmorL)
                            {
                                if (g != playerArmorL[1])
                                { 
                                    g.SetActive(false);
                                }
                            }

                            foreach (GameObject g in playerArmorS)
                            {
                                g.SetActive(false);
                            } 

                            playerArmorL[1].SetActive(true);
                            player.GetComponent<Player_Controller>().lioness = playerArmorL[1].GetComponent<Animation>();                                                      
                            player.GetComponent<Player_Controller>().CacheAnimations();
                        }
                        break;

                    case 2: //Armor 2
                        if (GameManager.instance.activePlayer == "Sting")
                        {
                            foreach (GameObject g in playerArmorS)
                            {
                                if (g != playerArmorS[2])
                                { 
                                    g.SetActive(false);
                                }
                            }

                            foreach (GameObject g in playerArmorL)
                            {                                
                                g.SetActive(false);                                
                            }

                            playerArmorS[2].SetActive(true);                  
                            player.GetComponent<Player_Controller>().sting = playerArmorS[2].GetComponent<Animation>();
                            player.GetComponent<Player_Controller>().CacheAnimations();
                        }
                        else if (GameManager.instance.activePlayer == "Lioness")
                        {
                            foreach (GameObject g in playerArmorL)
                            {
                                if (g != playerArmorL[2])
                                { 
                                    g.SetActive(false);
                                }
                            }

                            foreach (GameObject g in playerArmorS)
                            {
                                g.SetActive(false);
                            }
 

                            playerArmorL[2].SetActive(true);
                            player.GetComponent<Player_Controller>().lioness = playerArmorL[2].GetComponent<Animation>();                                                      
                            player.GetComponent<Player_Controller>().CacheAnimations();
                        }
                        break;
                }
            }
            else if (GameManager.instance.activePlayer == "Sting")
            {
                // No saved key yet: shows armor 0 for Sting exactly as case 0 does, without
                // writing the key.
                foreach (GameObject g in playerArmorS)
                {
                    if (g != playerArmorS[0])
                    { 
                        g.SetActive(false);
                    }
                }
                foreach (GameObject g in playerArmorL)
                {
                    g.SetActive(false);
                }
                playerArmorS[0].SetActive(true);                  
                player.GetComponent<Player_Controller>().sting = playerArmorS[0].GetComponent<Animation>();
                player.GetComponent<Player_Controller>().CacheAnimations();
            }
            else if (GameManager.instance.activePlayer == "Lioness")
            {
                foreach (GameObject g in playerArmorL)
                {
                    if (g != playerArmorL[0])
                    { 
                        g.SetActive(false);
                    }
                }
                foreach (GameObject g in playerArmorS)
                {
                    g.SetActive(false);
                }
                playerArmorL[0].SetActive(true);
                player.GetComponent<Player_Controller>().lioness = playerArmorL[0].GetComponent<Animation>();                                                      
                player.GetComponent<Player_Controller>().CacheAnimations();               
            }
    }

    public void EquipCurrentWeapon()
    {        
        // Without a saved CurrentWeapon_ key nothing is changed, unlike EquipCurrentArmor, which
        // falls back to index 0.
        if (PlayerPrefs.HasKey("CurrentWeapon_" + GameManager.instance.activePlayer))
        {
            // The outer switch picks the weapon number 0 to 5, and the inner switch picks the
            // character's saved armor 0 to 2, which selects the array. Values outside those ranges
            // match no case and leave every weapon as it was.
            switch (PlayerPrefs.GetInt("CurrentWeapon_" + GameManager.instance.activePlayer))
            {
                case 0:
                    if (GameManager.instance.activePlayer == "Sting")
                    {
                        // Reads CurrentArmor_Sting by its full name; inside this branch that is
                        // the same key as "CurrentArmor_" + activePlayer.
                        switch (PlayerPrefs.GetInt("CurrentArmor_Sting"))
                        {
                            case 0: //Sting Armor 0 - Weapon 0
                                // Only the array for the current armor is touched. Weapons in the
                                // other two Sting arrays keep whatever active state they had.
                                foreach (GameObject g in playerWeapons_S1)
                                {
                                    if (g != playerWeapons_S1[0])
                                    {
                                        g.SetActive(false);
                                    }
                                }
                                playerWeapons_S1[0].SetActive(true);
                                // The trail references are static on Player_Controller, so every
                                // instance shares them. Sting's weapon is a single object, so the
                                // second trail is cleared.
                                Player_Controller.meleeWeaponTrail = playerWeapons_S1[0].GetComponent<MeleeWeaponTrail>();
                                Player_Controller.meleeWeaponTrail2 = null;
                                break;

                            case 1: //Sting Armor 1 - Weapon 0
                                foreach (GameObject g in playerWeapons_S2)
                                {
                                    if (g != playerWeapons_S2[0])
                                    {
                                        g.SetActive(false);
                                    }
                                }                                
                                playerWeapons_S2[0].SetActive(true);
                                Player_Controller.meleeWeaponTrail = playerWeapons_S2[0].GetComponent<MeleeWeaponTrail>();
                                Player_Controller.meleeWeaponTrail2 = null;
                                break;

                            case 2: //Sting Armor 2 - Weapon 0
                                foreach (GameObject g in playerWeapons_S3)
                                {
                                    if (g != playerWeapons_S3[0])
                                    {
                                        g.SetActive(false);
                                    }
                                }                                 
                                playerWeapons_S3[0].SetActive(true);
                                Player_Controller.meleeWeaponTrail = playerWeapons_S3[0].GetComponent<MeleeWeaponTrail>();
                                Player_Controller.meleeWeaponTrail2 = null;
                                break;
                        }
                    }
                    else if (GameManager.instance.activePlayer == "Lioness")
                    {
                        switch (PlayerPrefs.GetInt("CurrentArmor_Lioness"))
                        {
                            case 0: //Lioness Armor 0 - Weapon 0
                                // Lioness weapon 0 is the pair at slots 0 and 1. Both stay active,
                                // and each supplies one of the two trails.
                                foreach (GameObject g in playerWeapons_L1)
                                {
                                    if (g != playerWeapons_L1[0] && g != playerWeapons_L1[1])
                                    {
                                        g.SetActive(false);
                                    }
                                }   
                                playerWeapons_L1[0].SetActive(true);
                                playerWeapons_L1[1].SetActive(true);
                                // Trail 1 comes from the first object of the pair and trail 2 from
                                // the second.
                                Player_Controller.meleeWeaponTrail = playerWeapons_L1[0].GetComponent<MeleeWeaponTrail>();
                                Player_Controller.meleeWeaponTrail2 = playerWeapons_L1[1].GetComponent<MeleeWeaponTrail>();
                                break;

                            case 1: //Lioness Armor 1 - Weapon 0
                                foreach (GameObject g in playerWeapons_L2)
                                {
                                    if (g != playerWeapons_L2[0] && g != playerWeapons_L2[1])
                                    {
                                        g.SetActive(false);
                                    }
                                }                                                                         
                                playerWeapons_L2[0].SetActive(true);
                                playerWeapons_L2[1].SetActive(true);
                                Player_Controller.meleeWeaponTrail = playerWeapons_L2[0].GetComponent<MeleeWeaponTrail>();
                                Player_Controller.meleeWeaponTrail2 = playerWeapons_L2[1].GetComponent<MeleeWeaponTrail>();

                                break;

                            case 2: //Lioness Armor 2 - Weapon 0
                                foreach (GameObject g in playerWeapons_L3)
                                {
                                    if (g != playerWeapons_L3[0] && g != playerWeapons_L3[1])
                                    {
                                        g.SetActive(false);
                                    }
                                }                               
                                playerWeapons_L3[0].SetActive(true);
                                playerWeapons_L3[1].SetActive(true);
                                Player_Controller.meleeWeaponTrail = playerWeapons_L3[0].GetComponent<MeleeWeaponTrail>();
                                Player_Controller.meleeWeaponTrail2 = playerWeapons_L3[1].GetComponent<MeleeWeaponTrail>();
                                break;
                        }
                    }
                    break; 
                case 1:
                    if (GameManager.instance.activePlayer == "Sting")
                    {
                        switch (PlayerPrefs.GetInt("CurrentArmor_Sting"))
                        {
                            case 0: //Sting Armor 0 - Weapon 1
                                foreach (GameObject g in playerWeapons_S1)
                                {
                                    if (g != playerWeapons_S1[1])
                                    {
                                        g.SetActive(false);
                                    }
                                }                                 
                                playerWeapons_S1[1].SetActive(true);
                                Player_Controller.meleeWeaponTrail = playerWeapons_S1[1].GetComponent<MeleeWeaponTrail>();
                                Player_Controller.meleeWeaponTrail2 = null;
                                break;

                            case 1: //Sting Armor 1 - Weapon 1
                                foreach (GameObject g in playerWeapons_S2)
                                {
                                    if (g != playerWeapons_S2[1])
                                    {
                                        g.SetActive(false);
                                    }
                                }                                
                                playerWeapons_S2[1].SetActive(true);
                                Player_Controller.meleeWeaponTrail = playerWeapons_S2[1].GetComponent<MeleeWeaponTrail>();
                                Player_Controller.meleeWeaponTrail2 = null;

                                break;
                            case 2: //Sting Armor 2 - Weapon 1
                                foreach (GameObject g in playerWeapons_S3)
                                {
                                    if (g != playerWeapons_S3[1])
                                    {
                                        g.SetActive(false);
                                    }
                                }                               
                                playerWeapons_S3[1].SetActive(true);
                                Player_Controller.meleeWeaponTrail = playerWeapons_S3[1].GetComponent<MeleeWeaponTrail>();
                                Player_Controller.meleeWeaponTrail2 = null;
                                break;
                        }
                    }
                    else if (GameManager.instance.activePlayer == "Lioness")
                    {
                        switch (PlayerPrefs.GetInt("CurrentArmor_Lioness"))
                        {
                            // Weapon 1 for Lioness uses slots 2 and 3, following the rule that
                            // weapon w maps to slots 2w and 2w+1.
                            case 0: //Lioness Armor 0 - Weapon 1
                                foreach (GameObject g in playerWeapons_L1)
                                {
                                    if (g != playerWeapons_L1[2] && g != playerWeapons_L1[3])
                                    {
                                        g.SetActive(false);
                                    }
                                }   
                                playerWeapons_L1[2].SetActive(true);
                                playerWeapons_L1[3].SetActive(true);
                                Player_Controller.meleeWeaponTrail = playerWeapons_L1[2].GetComponent<MeleeWeaponTrail>();
                                Player_Controller.meleeWeaponTrail2 = playerWeapons_L1[3].GetComponent<MeleeWeaponTrail>();
                                break;

                            case 1: //Lioness Armor 1 - Weapon 1
                                foreach (GameObject g in playerWeapons_L2)
                                {
                                    if (g != playerWeapons_L2[2] && g != playerWeapons_L2[3])
                                    {
                                        g.SetActive(false);
                                    }
                                }                                
                                playerWeapons_L2[2].SetActive(true);
                                playerWeapons_L2[3].SetActive(true);
                                Player_Controller.meleeWeaponTrail = playerWeapons_L2[2].GetComponent<MeleeWeaponTrail>();
                                Player_Controller.meleeWeaponTrail2 = playerWeapons_L2[3].GetComponent<MeleeWeaponTrail>();
                                break;
                            case 2: //Lioness Armor 2 - Weapon 1
                                foreach (GameObject g in playerWeapons_L3)
                                {
                                    if (g != playerWeapons_L3[2] && g != playerWeapons_L3[3])
                                    {
                                        g.SetActive(false);
                                    }
                                }                                 
                                playerWeapons_L3[2].SetActive(true);
                                playerWeapons_L3[3].SetActive(true);
                                Player_Controller.meleeWeaponTrail = playerWeapons_L3[2].GetComponent<MeleeWeaponTrail>();
                                Player_Controller.meleeWeaponTrail2 = playerWeapons_L3[3].GetComponent<MeleeWeaponTrail>();
                                break;
                        }
                    }
                    break;

                case 2:
                    if (GameManager.instance.activePlayer == "Sting")
                    {
                        switch (PlayerPrefs.GetInt("CurrentArmor_Sting"))
                        {
                            // Sting weapon 2 with armor 0 is playerWeapons_S1[2]; for Sting the
                            // weapon number is the slot number.
                            case 0: //Sting Armor 0 - Weapon 2
                                foreach (GameObject g in playerWeapons_S1)
                                {
                                    if (g != playerWeapons_S1[2])
                                    {
                                        g.SetActive(false);
                                    }
                                }                                
                                playerWeapons_S1[2].SetActive(true);
                                Player_Controller.meleeWeaponTrail = playerWeapons_S1[2].GetComponent<MeleeWeaponTrail>();
                                Player_Controller.meleeWeaponTrail2 = null;

                                break;

                            case 1: //Sting Armor 1 - Weapon 2
                                foreach (GameObject g in playerWeapons_S2)
                                {
                                    if (g != playerWeapons_S2[2])
                                    {
                                        g.SetActive(false);
                                    }
                                }                                
                                playerWeapons_S2[2].SetActive(true);
                                Player_Controller.meleeWeaponTrail = playerWeapons_S2[2].GetComponent<MeleeWeaponTrail>();
                                Player_Controller.meleeWeaponTrail2 = null;
                                break;

                            case 2: //Sting Armor 2 - Weapon 2
                                foreach (GameObject g in playerWeapons_S3)
                                {
                                    if (g != playerWeapons_S3[2])
                                    {
                                        g.SetActive(false);
                                    }
                                }                                
                                playerWeapons_S3[2].SetActive(true);
                                Player_Controller.meleeWeaponTrail = playerWeapons_S3[2].GetComponent<MeleeWeaponTrail>();
                                Player_Controller.meleeWeaponTrail2 = null;
                                break;
                        }
                    }
                    else if (GameManager.instance.activePlayer == "Lioness")
                    {
                        switch (PlayerPrefs.GetInt("CurrentArmor_Lioness"))
                        {
                            case 0: //Lioness Armor 0 - Weapon 2
                                foreach (GameObject g in playerWeapons_L1)
                                {
                                    if (g != playerWeapons_L1[4] && g != playerWeapons_L1[5])
                                    {
                                        g.SetActive(false);
                                    }
                                }                                 
                                playerWeapons_L1[4].SetActive(true);
                                playerWeapons_L1[5].SetActive(true);
                                Player_Controller.meleeWeaponTrail = playerWeapons_L1[4].GetComponent<MeleeWeaponTrail>();
                                Player_Controller.meleeWeaponTrail2 = playerWeapons_L1[5].GetComponent<MeleeWeaponTrail>();
                                break;

                            case 1: //Lioness Armor 1 - Weapon 2
                                foreach (GameObject g in playerWeapons_L2)
                                {
                                    if (g != playerWeapons_L2[4] && g != playerWeapons_L2[5])
                                    {
                                        g.SetActive(false);
                                    }
                                }                     
                                playerWeapons_L2[4].SetActive(true);
                                playerWeapons_L2[5].SetActive(true);
                                Player_Controller.meleeWeaponTrail = playerWeapons_L2[4].GetComponent<MeleeWeaponTrail>();
                                Player_Controller.meleeWeaponTrail2 = playerWeapons_L2[5].GetComponent<MeleeWeaponTrail>();
                                break;

                            case 2: //Lioness Armor 2 - Weapon 2
                                foreach (GameObject g in playerWeapons_L3)
                                {
                                    if (g != playerWeapons_L3[4] && g != playerWeapons_L3[5])
                                    {
                                        g.SetActive(false);
                                    }
                                }                                 
                                playerWeapons_L3[4].SetActive(true);
                                playerWeapons_L3[5].SetActive(true);
                                Player_Controller.meleeWeaponTrail = playerWeapons_L3[4].GetComponent<MeleeWeaponTrail>();
                                Player_Controller.meleeWeaponTrail2 = playerWeapons_L3[5].GetComponent<MeleeWeaponTrail>();
                                break;
                        }
                    }
                    break;

                case 3:
                    if (GameManager.instance.activePlayer == "Sting")
                    {
                        switch (PlayerPrefs.GetInt("CurrentArmor_Sting"))
                        {
                            case 0: //Sting Armor 0 - Weapon 3
                                foreach (GameObject g in playerWeapons_S1)
                                {
                                    if (g != playerWeapons_S1[3])
                                    {
                                        g.SetActive(false);
                                    }
                                }                               
                                playerWeapons_S1[3].SetActive(true);
                                Player_Controller.meleeWeaponTrail = playerWeapons_S1[3].GetComponent<MeleeWeaponTrail>();
                                Player_Controller.meleeWeaponTrail2 = null;
                                break;

                            case 1: //Sting Armor 1 - Weapon 3
                                foreach (GameObject g in playerWeapons_S2)
                                {
                                    if (g != playerWeapons_S2[3])
                                    {
                                        g.SetActive(false);
                                    }
                                }                                 
                                playerWeapons_S2[3].SetActive(true);
                                Player_Controller.meleeWeaponTrail = playerWeapons_S2[3].GetComponent<MeleeWeaponTrail>();
                                Player_Controller.meleeWeaponTrail2 = null;
                                break;

                            case 2: //Sting Armor 2 - Weapon 3
                                foreach (GameObject g in playerWeapons_S3)
                                {
                                    if (g != playerWeapons_S3[3])
                                    {
                                        g.SetActive(false);
                                    }
                                }                     
                                playerWeapons_S3[3].SetActive(true);
                                Player_Controller.meleeWeaponTrail = playerWeapons_S3[3].GetComponent<MeleeWeaponTrail>();
                                Player_Controller.meleeWeaponTrail2 = null;
                                break;
                        }
                    }
                    else if (GameManager.instance.activePlayer == "Lioness")
                    {
                        switch (PlayerPrefs.GetInt("CurrentArmor_Lioness"))
                        {
                            case 0: //Lioness Armor 0 - Weapon 3
                                foreach (GameObject g in playerWeapons_L1)
                                {
                                    if (g != playerWeapons_L1[6] && g != playerWeapons_L1[7])
                                    {
                                        g.SetActive(false);
                                    }
                                }                                
                                playerWeapons_L1[6].SetActive(true);
                                playerWeapons_L1[7].SetActive(true);
                                Player_Controller.meleeWeaponTrail = playerWeapons_L1[6].GetComponent<MeleeWeaponTrail>();
                                Player_Controller.meleeWeaponTrail2 = playerWeapons_L1[7].GetComponent<MeleeWeaponTrail>();
                                break;
                            case 1: //Lioness Armor 1 - Weapon 3
                                // Example: Lioness wearing armor 1 with weapon 3 shows
                                // playerWeapons_L2[6] and playerWeapons_L2[7].
                                foreach (GameObject g in playerWeapons_L2)
                                {
                                    if (g != playerWeapons_L2[6] && g != playerWeapons_L2[7])
                                    {
                                        g.SetActive(false);
                                    }
                                }                                
                                playerWeapons_L2[6].SetActive(true);
                                playerWeapons_L2[7].SetActive(true);
                                Player_Controller.meleeWeaponTrail = playerWeapons_L2[6].GetComponent<MeleeWeaponTrail>();
                                Player_Controller.meleeWeaponTrail2 = playerWeapons_L2[7].GetComponent<MeleeWeaponTrail>();

                                break;
                            case 2: //Lioness Armor 2 - Weapon 3
                                foreach (GameObject g in playerWeapons_L3)
                                {
                                    if (g != playerWeapons_L3[6] && g != playerWeapons_L3[7])
                                    {
                                        g.SetActive(false);
                                    }
                                }                                
                                playerWeapons_L3[6].SetActive(true);
                                playerWeapons_L3[7].SetActive(true);
                                Player_Controller.meleeWeaponTrail = playerWeapons_L3[6].GetComponent<MeleeWeaponTrail>();
                                Player_Controller.meleeWeaponTrail2 = playerWeapons_L3[7].GetComponent<MeleeWeaponTrail>();
                                break;
                        }
                    }
                    break;

                case 4:
                    if (GameManager.instance.activePlayer == "Sting")
                    {
                        switch (PlayerPrefs.GetInt("CurrentArmor_Sting"))
                        {
                            case 0: //Sting Armor 0 - Weapon 4
                                foreach (GameObject g in playerWeapons_S1)
                                {
                                    if (g != playerWeapons_S1[4])
                                    {
                                        g.SetActive(false);
                                    }
                                }                                 
                                playerWeapons_S1[4].SetActive(true);
                                Player_Controller.meleeWeaponTrail = playerWeapons_S1[4].GetComponent<MeleeWeaponTrail>();
                                Player_Controller.meleeWeaponTrail2 = null;
                                break;
                            case 1: //Sting Armor 1 - Weapon 4
                                foreach (GameObject g in playerWeapons_S2)
                                {
                                    if (g != playerWeapons_S2[4])
                                    {
                                        g.SetActive(false);
                                    }
                                }                                
                                playerWeapons_S2[4].SetActive(true);
                                Player_Controller.meleeWeaponTrail = playerWeapons_S2[4].GetComponent<MeleeWeaponTrail>();
                                Player_Controller.meleeWeaponTrail2 = null;
                                break;
                            case 2: //Sting Armor 2 - Weapon 4
                                foreach (GameObject g in playerWeapons_S3)
                                {
                                    if (g != playerWeapons_S3[4])
                                    {
                                        g.SetActive(false);
                                    }
                                }                                 
                                playerWeapons_S3[4].SetActive(true);
                                Player_Controller.meleeWeaponTrail = playerWeapons_S3[4].GetComponent<MeleeWeaponTrail>();
                                Player_Controller.meleeWeaponTrail2 = null;
                                break;
                        }
                    }
                    else if (GameManager.instance.activePlayer == "Lioness")
                    {
                        switch (PlayerPrefs.GetInt("CurrentArmor_Lioness"))
                        {
                            case 0: //Lioness Armor 0 - Weapon 4
                                foreach (GameObject g in playerWeapons_L1)
                                {
                                    if (g != playerWeapons_L1[8] && g != playerWeapons_L1[9])
                                    {
                                        g.SetActive(false);
                                    }
                                }                                 
                                playerWeapons_L1[8].SetActive(true);
                                playerWeapons_L1[9].SetActive(true);
                                Player_Controller.meleeWeaponTrail = playerWeapons_L1[8].GetComponent<MeleeWeaponTrail>();
                                Player_Controller.meleeWeaponTrail2 = playerWeapons_L1[9].GetComponent<MeleeWeaponTrail>();
                                break;
                            case 1: //Lioness Armor 1 - Weapon 4
                                foreach (GameObject g in playerWeapons_L2)
                                {
                                    if (g != playerWeapons_L2[8] && g != playerWeapons_L2[9])
                                    {
                                        g.SetActive(false);
                                    }
                                }                                 
                                playerWeapons_L2[8].SetActive(true);
                                playerWeapons_L2[9].SetActive(true);
                                Player_Controller.meleeWeaponTrail = playerWeapons_L2[8].GetComponent<MeleeWeaponTrail>();
                                Player_Controller.meleeWeaponTrail2 = playerWeapons_L2[9].GetComponent<MeleeWeaponTrail>();

                                break;
                            case 2: //Lioness Armor 2 - Weapon 4
                                foreach (GameObject g in playerWeapons_L3)
                                {
                                    if (g != playerWeapons_L3[8] && g != playerWeapons_L3[9])
                                    {
                                        g.SetActive(false);
                                    }
                                }                                 
                                playerWeapons_L3[8].SetActive(true);
                                playerWeapons_L3[9].SetActive(true);
                                Player_Controller.meleeWeaponTrail = playerWeapons_L3[8].GetComponent<MeleeWeaponTrail>();
                                Player_Controller.meleeWeaponTrail2 = playerWeapons_L3[9].GetComponent<MeleeWeaponTrail>();
                                break;
                        }
                    }
                    break;

                case 5:
                    if (GameManager.instance.activePlayer == "Sting")
                    {
                        switch (PlayerPrefs.GetInt("CurrentArmor_Sting"))
                        {
                            case 0: //Sting Armor 0 - Weapon 5
                                // Weapon 5 is the highest case, so each Sting array needs at least
                                // 6 elements.
                                foreach (GameObject g in playerWeapons_S1)
                                {
                                    if (g != playerWeapons_S1[5])
                                    {
                                        g.SetActive(false);
                                    }
                                }                                 
                                playerWeapons_S1[5].SetActive(true);
                                Player_Controller.meleeWeaponTrail = playerWeapons_S1[5].GetComponent<MeleeWeaponTrail>();
                                Player_Controller.meleeWeaponTrail2 = null;
                                break;
                            case 1: //Sting Armor 1 - Weapon 5
                                foreach (GameObject g in playerWeapons_S2)
                                {
                                    if (g != playerWeapons_S2[5])
                                    {
                                        g.SetActive(false);
                                    }
                                }                                 
                                playerWeapons_S2[5].SetActive(true);
                                Player_Controller.meleeWeaponTrail = playerWeapons_S2[5].GetComponent<MeleeWeaponTrail>();
                                Player_Controller.meleeWeaponTrail2 = null;
                                break;
                            case 2: //Sting Armor 2 - Weapon 5
                                foreach (GameObject g in playerWeapons_S3)
                                {
                                    if (g != playerWeapons_S3[5])
                                    {
                                        g.SetActive(false);
                                    }
                                }                                 
                                playerWeapons_S3[5].SetActive(true);
                                Player_Controller.meleeWeaponTrail = playerWeapons_S3[5].GetComponent<MeleeWeaponTrail>();
                                Player_Controller.meleeWeaponTrail2 = null;
                                break;
                        }
                    }
                    else if (GameManager.instance.activePlayer == "Lioness")
                    {
                        switch (PlayerPrefs.GetInt("CurrentArmor_Lioness"))
                        {
                            // Weapon 5 for Lioness ends at slots 10 and 11, so each Lioness array
                            // needs at least 12 elements.
                            case 0: //Lioness Armor 0 - Weapon 5
                                foreach (GameObject g in playerWeapons_L1)
                                {
                                    if (g != playerWeapons_L1[10] && g != playerWeapons_L1[11])
                                    {
                                        g.SetActive(false);
                                    }
                                }                                
                                playerWeapons_L1[10].SetActive(true);                                 
                                playerWeapons_L1[11].SetActive(true);
                                Player_Controller.meleeWeaponTrail = playerWeapons_L1[10].GetComponent<MeleeWeaponTrail>();
                                Player_Controller.meleeWeaponTrail2 = playerWeapons_L1[11].GetComponent<MeleeWeaponTrail>();
                                break;
                            case 1: //Lioness Armor 1 - Weapon 5
                                foreach (GameObject g in playerWeapons_L2)
                                {
                                    if (g != playerWeapons_L2[10] && g != playerWeapons_L2[11])
                                    {
                                        g.SetActive(false);
                                    }
                                }                                 
                                playerWeapons_L2[10].SetActive(true);                                 
                                playerWeapons_L2[11].SetActive(true);
                                Player_Controller.meleeWeaponTrail = playerWeapons_L2[10].GetComponent<MeleeWeaponTrail>();
                                Player_Controller.meleeWeaponTrail2 = playerWeapons_L2[11].GetComponent<MeleeWeaponTrail>();
                                break;
                            case 2: //Lioness Armor 2 - Weapon 5
                                foreach (GameObject g in playerWeapons_L3)
                                {
                                    if (g != playerWeapons_L3[10] && g != playerWeapons_L3[11])
                                    {
                                        g.SetActive(false);
                                    }
                                }                                 
                                playerWeapons_L3[10].SetActive(true);                                 
                                playerWeapons_L3[11].SetActive(true);
                                Player_Controller.meleeWeaponTrail = playerWeapons_L3[10].GetComponent<MeleeWeaponTrail>();
                                Player_Controller.meleeWeaponTrail2 = playerWeapons_L3[11].GetComponent<MeleeWeaponTrail>();
                                break;
                        }
                    }
                    break;
                }
            }
    }

    public void EnableGameUI()
    {
        // Every panel named "UI_Game" is switched on. The other toggles below use the same name
        // search, so panels must keep these exact GameObject names.
        foreach (GameObject g in UIPanels)
        {
            if (g.name == "UI_Game")
            {
                g.SetActive(true);
            }
        }
    }

    public void DisableGameUI()
    {
        foreach (GameObject g in UIPanels)
        {
            if (g.name == "UI_Game")
            {
                g.SetActive(false);
            }
        }
    }

    public void EnableCutsceneUI()
    {
        foreach (GameObject g in UIPanels)
        {
            if (g.name == "UI_Cutscene")
            {
                g.SetActive(true);
            }
        }
    }

    public void DisableCutsceneUI()
    {
        foreach (GameObject g in UIPanels)
        {
            if (g.name == "UI_Cutscene")
            {
                g.SetActive(false);
            }
        }
    }

    public void EnableGameOverUI()
    {                     
        // && binds tighter than ||, so this reads: not in the tutorial, or in the tutorial with
        // resumeTutorial set. In the tutorial without it, GameManager runs its ReviveTutorial
        // coroutine instead and no game-over panel appears.
        if (!GameManager.instance.tutorial || GameManager.instance.tutorial && resumeTutorial)
        {
            // Opens the game-over root by slot 1 of UIPanels rather than by name, while
            // DisableGameOverUI closes it by the name "UI_GameOver".
            instance.UIPanels[1].SetActive(true);
            // With no flag set, the normal results panel appears and the tally sequence starts.
            if (!canShowGem && !revive && !canGetGem)
            {
                gameOverPanels[1].SetActive(true);
                foreach (GameObject g in gameOverPanels)
                {
                    if (g != gameOverPanels[1])
                    {
                        g.SetActive(false);
                    }
                }
                // The totals show the saved values first; a level-up reward later counts up from
                // these same saved totals.
                gameOverAssets[0].GetComponent<UILabel>().text = PlayerPrefs.GetInt("GemTotal").ToString();
                gameOverAssets[1].GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();
                StartCoroutine(StartGameOverSequence());
            }
            else if (canShowGem && !revive && !canGetGem)
            {
                // PluginsManager may be absent, so each ad call in this class checks for it first.
                if (PluginsManager.instance != null)
                {
                    PluginsManager.instance.DisableBannerAds();
                }
                gameOverPanels[0].SetActive(true);
                foreach (GameObject g in gameOverPanels)
                {
                    if (g != gameOverPanels[0])
                    {
                        g.SetActive(false);
                    }
                }
            }
            else if (canGetGem)
            {
                // Reached whenever canGetGem is set, whatever the other flags are;
                // IAP_Manager.CachePrefs runs as this panel opens.
                gameOverPanels[3].SetActive(true);
                IAP_Manager.instance.CachePrefs();
                foreach (GameObject g in gameOverPanels)
                {
                    if (g != gameOverPanels[3])
                    {
                        g.SetActive(false);
                    }
                }
            }
            else if (revive)
            {
                // Revive panel, reached when revive is set and canGetGem is not.
                gameOverPanels[2].SetActive(true);
                foreach (GameObject g in gameOverPanels)
                {
                    if (g != gameOverPanels[2])
                    {
                        g.SetActive(false);
                    }
                }
            }
        }
        else
        {
            // Started by name on GameManager, so the coroutine runs on that object and stops if
            // its GameObject is deactivated.
            GameManager.instance.StartCoroutine("ReviveTutorial");
        }
    }

    public void DisableGameOverUI()
    {
        // Closes every panel named "UI_GameOver"; CountDown calls this when play resumes.
        foreach (GameObject g in UIPanels)
        {
            if (g.name == "UI_GameOver")
            {
                g.SetActive(false);
            }
        }
    }

    public void EnableMainUI()
    {
        foreach (GameObject g in UIPanels)
        {
            if (g.name == "UI_Main")
            {
                g.SetActive(true);
            }
        }

        // Besides opening the root panel, resets the main screen to its first page: page 0 on, the
        // localization page off, and every asset on except slot 3.
        if (!mainUIPanels[0].activeSelf)
        {
            mainUIPanels[0].SetActive(true);
        }
        mainUIPanels[1].SetActive(false);
        foreach (GameObject g in mainUIAssets)
        {
            if (g != mainUIAssets[3])
            {
                g.SetActive(true);
            }
        }
        // The loop skipped slot 3, so it is switched off here and ends inactive whatever its
        // previous state.
        mainUIAssets[3].SetActive(false);
    }

    public void DisableMainUI()
    {
        foreach (GameObject g in UIPanels)
        {
            if (g.name == "UI_Main")
            {
                g.SetActive(false);
            }
        }
    }

    public void EnableLocalizationUI()
    {
        // Shows the localization page in place of the main page; EnableMainUI swaps them back.
        mainUIPanels[1].SetActive(true);
        mainUIPanels[0].SetActive(false);
    }

    public void EnableTutorialUI()
    {
        // Shown by name; EnableMenuUI and step 9 of EnableTutorialObjects hide it again.
        foreach (GameObject g in UIPanels)
        {
            if (g.name == "UI_Tutorial")
            {
                g.SetActive(true);
            }
        }
    }

    public void DisableTutorialUI()
    {
        foreach (GameObject g in UIPanels)
        {
            if (g.name == "UI_Tutorial")
            {
                g.SetActive(false);
            }
        }
    }

    public void EnableMenuUI()
    {
        // A single pass shows "UI_Menu" and hides "UI_Main" if it is active.
        foreach (GameObject g in UIPanels)
        {
            if (g.name == "UI_Menu")
            {
                g.SetActive(true);
            }

            if (g.name == "UI_Main")
            {
                if (g.activeSelf)
                {
                    g.SetActive(false);
                }
            }
        }

        // After the menu is shown, ChallengesManager refreshes abilities, then armor and weapons,
        // then initializes and picks its menu, in this order.
        ChallengesManager.instance.UpdateAbilities();
        ChallengesManager.instance.UpdateArmorAndWeapons();
        ChallengesManager.instance.Initialize();
        ChallengesManager.instance.DetermineMenu();        
        
        // The tutorial UI and banner ads are turned off whenever the menu opens.
        DisableTutorialUI();
        
        if (PluginsManager.instance != null)
        {
            PluginsManager.instance.DisableBannerAds();
        }
    }

    public void DisableMenuUI()
    {
        foreach (GameObject g in UIPanels)
        {
            if (g.name == "UI_Menu")
            {
                g.SetActive(false);
            }
        }
    }

    public void EnableAbilitiesUI()
    {
        foreach (GameObject g in UIPanels)
        {
            if (g.name == "UI_Abilities")
            {
                g.SetActive(true);
            }
        }
        // Each visit starts with the set-confirmation panel and all ability particles off.
        abilitySetPanel.SetActive(false);
        foreach (GameObject g in instance.abilityParticles)
        {
            g.SetActive(false);
        }
        // The ability saved in RageAbility gets the "ability13" text. The level checks below skip
        // that ability when writing "ability14", so it keeps this text. An unknown name matches no
        // case.
        switch (PlayerPrefs.GetString("RageAbility"))
        {
            case "Protection":
                ability[0].text = Localization.instance.Get("ability13");
                break;
            case "FrenziedBlade":
                ability[1].text = Localization.instance.Get("ability13");
                break;
            case "KingOfThieves":
                ability[2].text = Localization.instance.Get("ability13");
                break;
            case "SwiftRunner":
                ability[3].text = Localization.instance.Get("ability13");
                break;
            case "FavorOfGods":
                ability[4].text = Localization.instance.Get("ability13");
                break;
            case "Faedora":
                ability[5].text = Localization.instance.Get("ability13");
                break;
        }

        // Unlocks go by XP level: ability 1 at level 3, 2 at 5, 3 at 7, 4 at 9 and 5 at 10. Each
        // block either enables the collider, whitens the button and shows its labels, or disables
        // the collider, greys it and shows the level-requirement label. Example: at level 6
        // abilities 1 and 2 are open and 3 to 5 are grey.
        if (XPManager.instance.level >= 3)
        {
            abilityButtons[1].GetComponent<Collider>().enabled = true;
            abilityButtons[1].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
            abilityLabels[0].SetActive(true);
            abilityLabels[1].SetActive(true);
            abilityLabels[2].SetActive(true);
            abilityLabels_Level[0].SetActive(false);
            abilityTitles[0].GetComponent<UILabel>().color = Color.white;
            // Protection has no buy-now label. It gets the "ability14" text here unless it is the
            // saved ability; below level 3, its text is set only by the switch above.
            if (PlayerPrefs.GetString("RageAbility") != "Protection")
            {
                ability[0].text = Localization.instance.Get("ability14");
            }
            ability[1].color = Color.white;
            // A PlayerPrefs key named after the ability chooses between the two layouts. With the
            // key, the buy-now label is cleared. Without it, the "store5" buy-now text appears and
            // the ability shows its own text key.
            if (PlayerPrefs.HasKey("FrenziedBlade"))
            {
                abilityBuyNowLabels[0].text = null;
                if (PlayerPrefs.GetString("RageAbility") != "FrenziedBlade")
                {
                    ability[1].text = Localization.instance.Get("ability14");
                }
            }
            else
            {
                abilityBuyNowLabels[0].text = Localization.instance.Get("store5");
                ability[1].text = Localization.instance.Get("ability20");
            }
        }
        else if (XPManager.instance.level < 3)
        {
            // Locked: the buy-now text is cleared and the button's collider is turned off, even if
            // the ability's key exists.
            abilityBuyNowLabels[0].text = null;
            abilityButtons[1].GetComponent<Collider>().enabled = false;
            ability[1].color = Color.gray;
            ability[1].text = Localization.instance.Get("ability20");
            abilityLabels[0].SetActive(false);
            abilityLabels[1].SetActive(false);
            abilityLabels[2].SetActive(false);
            abilityLabels_Level[0].SetActive(true);
            abilityLabels_Level[0].GetComponent<UILabel>().color = Color.gray;
            abilityTitles[0].GetComponent<UILabel>().color = Color.gray;
        }

        // Ability 2 (KingOfThieves) uses abilityLabels 3 to 5 and slot 1 of the level, title and
        // buy-now arrays.
        if (XPManager.instance.level >= 5)
        {
            abilityButtons[2].GetComponent<Collider>().enabled = true;
            abilityButtons[2].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
            abilityLabels[3].SetActive(true);
            abilityLabels[4].SetActive(true);
            abilityLabels[5].SetActive(true);
            abilityLabels_Level[1].SetActive(false);
            abilityTitles[1].GetComponent<UILabel>().color = Color.white;
            ability[2].color = Color.white;
            if (PlayerPrefs.HasKey("KingOfThieves"))
            {
                abilityBuyNowLabels[1].text = null;
                if (PlayerPrefs.GetString("RageAbility") != "KingOfThieves")
                {
                    ability[2].text = Localization.instance.Get("ability14");
                }
            }
            else
            {
                abilityBuyNowLabels[1].text = Localization.instance.Get("store5");
                ability[2].text = Localization.instance.Get("ability21");
            }
        }
        else if (XPManager.instance.level < 5)
        {
            abilityBuyNowLabels[1].text = null;
            abilityButtons[2].GetComponent<Collider>().enabled = false;
            ability[2].color = Color.gray;
            ability[2].text = Localization.instance.Get("ability21");
            abilityLabels[3].SetActive(false);
            abilityLabels[4].SetActive(false);
            abilityLabels[5].SetActive(false);
            abilityLabels_Level[1].SetActive(true);
            abilityLabels_Level[1].GetComponent<UILabel>().color = Color.gray;
            abilityTitles[1].GetComponent<UILabel>().color = Color.gray;
        }

        // Ability 3 (SwiftRunner) has only two labels, 6 and 7.
        if (XPManager.instance.level >= 7)
        {
            abilityButtons[3].GetComponent<Collider>().enabled = true;
            abilityButtons[3].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
            abilityLabels[6].SetActive(true);
            abilityLabels[7].SetActive(true);
            abilityLabels_Level[2].SetActive(false);
            abilityTitles[2].GetComponent<UILabel>().color = Color.white;
            ability[3].color = Color.white;
            if (PlayerPrefs.HasKey("SwiftRunner"))
            {
                abilityBuyNowLabels[2].text = null;
                if (PlayerPrefs.GetString("RageAbility") != "SwiftRunner")
                {
                    ability[3].text = Localization.instance.Get("ability14");
                }
            }
            else
            {
                ability[3].text = Localization.instance.Get("ability22");
                abilityBuyNowLabels[2].text = Localization.instance.Get("store5");
            }
        }
        else if (XPManager.instance.level < 7)
        {
            abilityBuyNowLabels[2].text = null;
            abilityButtons[3].GetComponent<Collider>().enabled = false;
            ability[3].color = Color.gray;
            ability[3].text = Localization.instance.Get("ability22");
            abilityLabels[6].SetActive(false);
            abilityLabels[7].SetActive(false);
            abilityLabels_Level[2].SetActive(true);
            abilityLabels_Level[2].GetComponent<UILabel>().color = Color.gray;
            abilityTitles[2].GetComponent<UILabel>().color = Color.gray;
        }

        // Ability 4 (FavorOfGods) uses labels 8 to 10.
        if (XPManager.instance.level >= 9)
        {
            abilityButtons[4].GetComponent<Collider>().enabled = true;
            abilityButtons[4].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
            abilityLabels[8].SetActive(true);
            abilityLabels[9].SetActive(true);
            abilityLabels[10].SetActive(true);
            abilityLabels_Level[3].SetActive(false);
            abilityTitles[3].GetComponent<UILabel>().color = Color.white;
            ability[4].color = Color.white;
            if (PlayerPrefs.HasKey("FavorOfGods"))
            {
                abilityBuyNowLabels[3].text = null;
                if (PlayerPrefs.GetString("RageAbility") != "FavorOfGods")
                {
                    ability[4].text = Localization.instance.Get("ability14");
                }
            }
            else
            {
                abilityBuyNowLabels[3].text = Localization.instance.Get("store5");
                ability[4].text = Localization.instance.Get("ability23");
            }
        }
        else if (XPManager.instance.level < 9)
        {
            abilityBuyNowLabels[3].text = null;
            abilityButtons[4].GetComponent<Collider>().enabled = false;
            ability[4].color = Color.gray;
            ability[4].text = Localization.instance.Get("ability23");
            abilityLabels[8].SetActive(false);
            abilityLabels[9].SetActive(false);
            abilityLabels[10].SetActive(false);
            abilityLabels_Level[3].SetActive(true);
            abilityLabels_Level[3].GetComponent<UILabel>().color = Color.gray;
            abilityTitles[3].GetComponent<UILabel>().color = Color.gray;
        }

        // Ability 5 (Faedora) opens only at level 10 and uses labels 11 and 12.
        if (XPManager.instance.level >= 10)
        {
            abilityButtons[5].GetComponent<Collider>().enabled = true;
            abilityButtons[5].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
            abilityLabels[11].SetActive(true);
            abilityLabels[12].SetActive(true);
            abilityLabels_Level[4].SetActive(false);
            abilityTitles[4].GetComponent<UILabel>().color = Color.white;
            ability[5].color = Color.white;
            if (PlayerPrefs.HasKey("Faedora"))
            {
                abilityBuyNowLabels[4].text = null;
                if (PlayerPrefs.GetString("RageAbility") != "Faedora")
                {
                    ability[5].text = Localization.instance.Get("ability14");
                }
            }
            else
            {
                ability[5].text = Localization.instance.Get("ability24");
                abilityBuyNowLabels[4].text = Localization.instance.Get("store5");
            }
        }
        else if (XPManager.instance.level < 10)
        {
            abilityBuyNowLabels[4].text = null;
            abilityButtons[5].GetComponent<Collider>().enabled = false;
            ability[5].color = Color.gray;
            ability[5].text = Localization.instance.Get("ability24");
            abilityLabels[11].SetActive(false);
            abilityLabels[12].SetActive(false);
            abilityLabels_Level[4].SetActive(true);
            abilityLabels_Level[4].GetComponent<UILabel>().color = Color.gray;
            abilityTitles[4].GetComponent<UILabel>().color = Color.gray;
        }
    }

    public void DisableAbilitiesUI()
    {
        foreach (GameObject g in UIPanels)
        {
            if (g.name == "UI_Abilities")
            {
                g.SetActive(false);
            }
        }
    }

    public void EnableStoreUI()
    {
        foreach (GameObject g in UIPanels)
        {
            if (g.name == "UI_Store")
            {
                g.SetActive(true);
            }
        }
        // CachePrefs runs before any button or label is touched.
        IAP_Manager.instance.CachePrefs();
        // Eleven product keys map in order to IAP buttons and labels 0 to 10: XPMod2, XPMod3,
        // XPMod5, XPMod10, DoubleCoins, TripleCoins, Lioness, Sting, MaxLioness, MaxSting,
        // EpicRunner. A present key disables the button and sets "store62". A missing key sets
        // "store5" and leaves the button's enabled state as it was.
        if (PlayerPrefs.HasKey("XPMod2"))
        {
            IAP_Manager.instance.buttons[0].enabled = false;
            IAP_Manager.instance.purchaseLabels[0].text = Localization.instance.Get("store62");
        }
        else
        {
            IAP_Manager.instance.purchaseLabels[0].text = Localization.instance.Get("store5");
        }
        if (PlayerPrefs.HasKey("XPMod3"))
        {
            IAP_Manager.instance.buttons[1].enabled = false;
            IAP_Manager.instance.purchaseLabels[1].text = Localization.instance.Get("store62");
        }
        else
        {
            IAP_Manager.instance.purchaseLabels[1].text = Localization.instance.Get("store5");
        }
        if (PlayerPrefs.HasKey("XPMod5"))
        {
            IAP_Manager.instance.buttons[2].enabled = false;
            IAP_Manager.instance.purchaseLabels[2].text = Localization.instance.Get("store62");
        }
        else
        {
            IAP_Manager.instance.purchaseLabels[2].text = Localization.instance.Get("store5");
        }
        if (PlayerPrefs.HasKey("XPMod10"))
        {
            IAP_Manager.instance.buttons[3].enabled = false;
            IAP_Manager.instance.purchaseLabels[3].text = Localization.instance.Get("store62");
        }
        else
        {
            IAP_Manager.instance.purchaseLabels[3].text = Localization.instance.Get("store5");
        }
        if (PlayerPrefs.HasKey("DoubleCoins"))
        {
            IAP_Manager.instance.buttons[4].enabled = false;
            IAP_Manager.instance.purchaseLabels[4].text = Localization.instance.Get("store62");
        }
        else
        {
            IAP_Manager.instance.purchaseLabels[4].text = Localization.instance.Get("store5");
        }
        if (PlayerPrefs.HasKey("TripleCoins"))
        {
            IAP_Manager.instance.buttons[5].enabled = false;
            IAP_Manager.instance.purchaseLabels[5].text = Localization.instance.Get("store62");
        }
        else
        {
            IAP_Manager.instance.purchaseLabels[5].text = Localization.instance.Get("store5");
        }
        // The character keys read here are the same ones EnableCharactersUI writes at level 10.
        if (PlayerPrefs.HasKey("Lioness"))
        {
            IAP_Manager.instance.buttons[6].enabled = false;
            IAP_Manager.instance.purchaseLabels[6].text = Localization.instance.Get("store62");
        }
        else
        {
            IAP_Manager.instance.purchaseLabels[6].text = Localization.instance.Get("store5");
        }
        if (PlayerPrefs.HasKey("Sting"))
        {
            IAP_Manager.instance.buttons[7].enabled = false;
            IAP_Manager.instance.purchaseLabels[7].text = Localization.instance.Get("store62");
        }
        else
        {
            IAP_Manager.instance.purchaseLabels[7].text = Localization.instance.Get("store5");
        }
        if (PlayerPrefs.HasKey("MaxLioness"))
        {
            IAP_Manager.instance.buttons[8].enabled = false;
            IAP_Manager.instance.purchaseLabels[8].text = Localization.instance.Get("store62");
        }
        else
        {
            IAP_Manager.instance.purchaseLabels[8].text = Localization.instance.Get("store5");
        }
        if (PlayerPrefs.HasKey("MaxSting"))
        {
            IAP_Manager.instance.buttons[9].enabled = false;
            IAP_Manager.instance.purchaseLabels[9].text = Localization.instance.Get("store62");
        }
        else
        {
            IAP_Manager.instance.purchaseLabels[9].text = Localization.instance.Get("store5");
        }
        if (PlayerPrefs.HasKey("EpicRunner"))
        {
            IAP_Manager.instance.buttons[10].enabled = false;
            IAP_Manager.instance.purchaseLabels[10].text = Localization.instance.Get("store62");
        }
        else
        {
            IAP_Manager.instance.purchaseLabels[10].text = Localization.instance.Get("store5");
        }
    }

    public void DisableStoreUI()
    {
        foreach (GameObject g in UIPanels)
        {
            if (g.name == "UI_Store")
            {
                g.SetActive(false);
            }
        }
    }

    public void EnableTournamentsUI()
    {
        foreach (GameObject g in UIPanels)
        {
            if (g.name == "UI_Tournaments")
            {
                g.SetActive(true);
            }
        }
    }

    public void DisableTournamentsUI()
    {
        foreach (GameObject g in UIPanels)
        {
            if (g.name == "UI_Tournaments")
            {
                g.SetActive(false);
            }
        }
    }

    public void EnableArmorUI()
    {
        // Opens slot 7 of UIPanels directly, while DisableArmorUI closes "UI_Armor" by name.
        UIPanels[7].SetActive(true);
        if (!armorViewCam.activeSelf)
        {
            armorViewCam.SetActive(true);
        }
        locks[0].SetActive(false);
        armorParticle.SetActive(false);
        // Label 0 gets the armor name, label 1 a fixed text, and labels 2 and 3 numbers from
        // ArmorNLevel_<character>. For armor a, label 2 is 2a+1, plus 1 at level 2, and label 3 is
        // a, plus 1 from level 1 on. Example: armor 1 at level 2 gives "4" and "2"; armor 1 with
        // no key gives "3" and "1".
        if (GameManager.instance.activePlayer == "Sting")
        {
            armorLabels[1].GetComponent<UILabel>().text = Localization.instance.Get("weapon17");
            switch (PlayerPrefs.GetInt("CurrentArmor_Sting")) //Sting Armor Name
            {
                case 0: //Sting Armor 0 Name
                    armorLabels[0].GetComponent<UILabel>().text = Localization.instance.Get("armor15");
                    if (!PlayerPrefs.HasKey("Armor0Level_Sting"))
                    {
                        armorLabels[2].GetComponent<UILabel>().text = "1";
                        armorLabels[3].GetComponent<UILabel>().text = "0";
                    }
                    else
                    { 
                        // A stored level with no matching case leaves labels 2 and 3 as they were.
                        switch (PlayerPrefs.GetInt("Armor0Level_Sting"))
                        {
                            case 0:
                                armorLabels[2].GetComponent<UILabel>().text = "1";
                                armorLabels[3].GetComponent<UILabel>().text = "0";
                                break;
                            case 1:
                                armorLabels[2].GetComponent<UILabel>().text = "1";
                                armorLabels[3].GetComponent<UILabel>().text = "1";
                                break;
                            case 2:
                                armorLabels[2].GetComponent<UILabel>().text = "2";
                                armorLabels[3].GetComponent<UILabel>().text = "1";
                                break;
                        }
                    }
                    break;
                case 1: //Sting Armor 1 Name
                    armorLabels[0].GetComponent<UILabel>().text = Localization.instance.Get("armor16");
                    if (!PlayerPrefs.HasKey("Armor1Level_Sting"))
                    {
                        armorLabels[2].GetComponent<UILabel>().text = "3";
                        armorLabels[3].GetComponent<UILabel>().text = "1";
                    }
                    else
                    { 
                        switch (PlayerPrefs.GetInt("Armor1Level_Sting"))
                        {
                            case 1:
                                armorLabels[2].GetComponent<UILabel>().text = "3";
                                armorLabels[3].GetComponent<UILabel>().text = "2";
                                break;
                            case 2:
                                armorLabels[2].GetComponent<UILabel>().text = "4";
                                armorLabels[3].GetComponent<UILabel>().text = "2";
                                break;
                        }
                    }
                    break;
                case 2://Sting Armor 2 Name
                    armorLabels[0].GetComponent<UILabel>().text = Localization.instance.Get("armor17");
                    if (!PlayerPrefs.HasKey("Armor2Level_Sting"))
                    {
                        armorLabels[2].GetComponent<UILabel>().text = "5";
                        armorLabels[3].GetComponent<UILabel>().text = "2";
                    }
                    else
                    { 
                        switch (PlayerPrefs.GetInt("Armor2Level_Sting"))
                        {
                            case 1:
                                armorLabels[2].GetComponent<UILabel>().text = "5";
                                armorLabels[3].GetComponent<UILabel>().text = "3";
                                break;
                            case 2:
                                armorLabels[2].GetComponent<UILabel>().text = "6";
                                armorLabels[3].GetComponent<UILabel>().text = "3";
                                break;
                        }
                    }
                    break;
            }
        }
        else if (GameManager.instance.activePlayer == "Lioness")
        {
            armorLabels[1].GetComponent<UILabel>().text = Localization.instance.Get("weapon17");
            // Lioness follows the same numbers, with its own name keys.
            switch (PlayerPrefs.GetInt("CurrentArmor_Lioness")) //Lioness Armor Name
            {
                case 0: //Lioness Armor 0 Name
                    armorLabels[0].GetComponent<UILabel>().text = Localization.instance.Get("armor1");
                    if (!PlayerPrefs.HasKey("Armor0Level_Lioness"))
                    {
                        armorLabels[2].GetComponent<UILabel>().text = "1";
                        armorLabels[3].GetComponent<UILabel>().text = "0";
                    }
                    else
                    {                     
                        switch (PlayerPrefs.GetInt("Armor0Level_Lioness"))
                        {
                            case 1:
                                armorLabels[2].GetComponent<UILabel>().text = "1";
                                armorLabels[3].GetComponent<UILabel>().text = "1";
                                break;
                            case 2:
                                armorLabels[2].GetComponent<UILabel>().text = "2";
                                armorLabels[3].GetComponent<UILabel>().text = "1";
                                break;
                        }
                    }
                    break;
                case 1: //Lioness Armor 1 Name
                    armorLabels[0].GetComponent<UILabel>().text = Localization.instance.Get("armor6");
                    if (!PlayerPrefs.HasKey("Armor1Level_Lioness"))
                    {
                        armorLabels[2].GetComponent<UILabel>().text = "3";
                        armorLabels[3].GetComponent<UILabel>().text = "1";
                    }
                    else
                    { 
                        switch (PlayerPrefs.GetInt("Armor1Level_Lioness"))
                        {
                            case 1:
                                armorLabels[2].GetComponent<UILabel>().text = "3";
                                armorLabels[3].GetComponent<UILabel>().text = "2";
                                break;
                            case 2:
                                armorLabels[2].GetComponent<UILabel>().text = "4";
                                armorLabels[3].GetComponent<UILabel>().text = "2";
                                break;
                        }
                    }
                    break;
                case 2: //Lioness Armor 2 Name
                    armorLabels[0].GetComponent<UILabel>().text = Localization.instance.Get("armor7");
                    if (!PlayerPrefs.HasKey("Armor2Level_Lioness"))
                    {
                        armorLabels[2].GetComponent<UILabel>().text = "5";
                        armorLabels[3].GetComponent<UILabel>().text = "2";
                    }
                    else
                    { 
                        switch (PlayerPrefs.GetInt("Armor2Level_Lioness"))
                        {
                            case 1:
                                armorLabels[2].GetComponent<UILabel>().text = "5";
                                armorLabels[3].GetComponent<UILabel>().text = "3";
                                break;
                            case 2:
                                armorLabels[2].GetComponent<UILabel>().text = "6";
                                armorLabels[3].GetComponent<UILabel>().text = "3";
                                break;
                        }
                    }
                    break;
            }
        }
    }

    public void DisableArmorUI()
    {
        foreach (GameObject g in UIPanels)
        {
            if (g.name == "UI_Armor")
            {
                g.SetActive(false);
            }
        }
    }

    public void EnableStatsUI()
    {
        foreach (GameObject g in UIPanels)
        {
            if (g.name == "UI_Stats")
            {
                g.SetActive(true);
            }
        }
    }

    public void DisableStatsUI()
    {
        foreach (GameObject g in UIPanels)
        {
            if (g.name == "UI_Stats")
            {
                g.SetActive(false);
            }
        }
    }

    public void EnableWeaponsUI()
    {
        // Lock 2 and the weapon particle are hidden each time the weapon screen opens.
        locks[2].SetActive(false);
        weaponParticle.SetActive(false);
        foreach (GameObject g in UIPanels)
        {
            if (g.name == "UI_Weapons")
            {
                g.SetActive(true);
            }
            // This check sits inside the panel loop and repeats for each panel with the same
            // result. The label becomes the literal "Equipped" only when the saved current weapon
            // equals weaponCount and the matching Weapon<n>_<character> key exists; otherwise it
            // is left unchanged.
            if (PlayerPrefs.GetInt("CurrentWeapon_" + GameManager.instance.activePlayer) == weaponCount && PlayerPrefs.HasKey("Weapon" + weaponCount + "_" + GameManager.instance.activePlayer))
            {
                weaponLabelLevel.GetComponent<UILabel>().text = "Equipped";
            }
        }
    }

    public void DisableWeaponsUI()
    {
        foreach (GameObject g in UIPanels)
        {
            if (g.name == "UI_Weapons")
            {
                g.SetActive(false);
            }
        }
    }

    public void EnableOptionsUI()
    {
        foreach (GameObject g in UIPanels)
        {
            if (g.name == "UI_Options")
            {
                g.SetActive(true);
            }
        }
    }

    public void DisableOptionsUI()
    {
        foreach (GameObject g in UIPanels)
        {
            if (g.name == "UI_Options")
            {
                g.SetActive(false);
            }
        }
    }

    public void EnablePauseUI()
    {
        foreach (GameObject g in UIPanels)
        {
            if (g.name == "UI_Pause")
            {
                g.SetActive(true);
            }
        }
 
        // The pause screen always reopens on page 0.
        foreach (GameObject g in pauseUIPanel)
        {
            if (g != pauseUIPanel[0])
            {
                g.SetActive(false);
            }
        }
        pauseUIPanel[0].SetActive(true);

        // Banner ads are hidden while paused.
        if (PluginsManager.instance != null)
        {
            PluginsManager.instance.DisableBannerAds();
        }
    }

    public void DisablePauseUI(bool backToMenu)
    {
        foreach (GameObject g in UIPanels)
        {
            if (g.name == "UI_Pause")
            {
                g.SetActive(false);
            }
        }
        // Ads come back only when resuming play. Leaving to the menu keeps them hidden, in line
        // with EnableMenuUI.
        if (PluginsManager.instance != null && !backToMenu)
        {
            PluginsManager.instance.EnableBannerAds();
        }
    }
    
    public void EnableChallengesUI()
    {
        foreach (GameObject g in UIPanels)
        {
            if (g.name == "UI_Challenges")
            {
                g.SetActive(true);
            }
        }
    }

    public void DisableChallengesUI()
    {
        foreach (GameObject g in UIPanels)
        {
            if (g.name == "UI_Challenges")
            {
                g.SetActive(false);
            }
        }
    }

    public void EnableCharactersUI()
    {
        foreach (GameObject g in UIPanels)
        {
            if (g.name == "UI_Characters")
            {
                g.SetActive(true);
            }
        }
        // At exactly level 10, a player who has one character key gets the other: that key and its
        // Level_<character> are set to 1. Owning both or neither changes nothing, and any other
        // level skips this.
        if (XPManager.instance.level == 10)
        {
            if (PlayerPrefs.HasKey("Sting"))
            {
                if (!PlayerPrefs.HasKey("Lioness"))
                {
                    PlayerPrefs.SetInt("Lioness", 1);
                    PlayerPrefs.SetInt("Level_Lioness", 1);
                }
            }
            else if (PlayerPrefs.HasKey("Lioness") && !PlayerPrefs.HasKey("Sting"))
            {
                PlayerPrefs.SetInt("Sting", 1);
                PlayerPrefs.SetInt("Level_Sting", 1);
            }
        }
    }

    public void DisableCharactersUI()
    {
        foreach (GameObject g in UIPanels)
        {
            if (g.name == "UI_Characters")
            {
                g.SetActive(false);
            }
        }
    }

    public void EnableNewGameUI()
    {
        foreach (GameObject g in UIPanels)
        {
            if (g.name == "UI_NewGame")
            {
                g.SetActive(true);
            }
        }
    }

    public void DisableNewGameUI()
    {
        foreach (GameObject g in UIPanels)
        {
            if (g.name == "UI_NewGame")
            {
                g.SetActive(false);
            }
        }
    }

    public void EnableDiscountUI()
    {
        foreach (GameObject g in UIPanels)
        {
            if (g.name == "UI_Discount")
            {
                g.SetActive(true);
            }
        }
        // IAP_Manager switches off its discount buttons each time this screen opens.
        IAP_Manager.instance.SetDiscountButtonsInactive();
    }

    public void DisableDiscountUI()
    {
        foreach (GameObject g in UIPanels)
        {
            if (g.name == "UI_Discount")
            { 
                g.SetActive(false);
            }
        }
    }

    public IEnumerator RaiseGameOverUI()
    {
        // Moves from the end position to the start position over one second of scaled time, with
        // progress t / 1. The first frame is drawn at progress 0 because t grows after the yield.
        // The last loop frame stops short of 1, so the position is snapped afterward.
        float t = 0;
        while (t < 1f)
        {
            float progress = t / 1f;
            panelGameOver.position = Vector3.Lerp(gameOverEndPosition.position, gameOverStartPosition.position, progress);
            yield return null;
            t += Time.deltaTime;
        }
        panelGameOver.position = gameOverStartPosition.position;
    }

    public IEnumerator LowerGameOverUI()
    {
        // Reverse of RaiseGameOverUI: start to end over one second, then snapped to the end.
        float t = 0;
        while (t < 1f)
        {
            float progress = t / 1f;
            panelGameOver.position = Vector3.Lerp(gameOverStartPosition.position, gameOverEndPosition.position, progress);
            yield return null;
            t += Time.deltaTime;
        }
        panelGameOver.position = gameOverEndPosition.position;
    }

    public IEnumerator LowerLevelUp()
    {
        // Start and end are taken from the panel's current local position, 300 units apart on y.
        Vector3 levelUpStartPos = panelLevelUp.localPosition;
        Vector3 levelUpEndPos = panelLevelUp.localPosition - new Vector3(0,300,0);
        // Activated before moving so the slide is visible from its first frame.
        panelLevelUp.gameObject.SetActive(true);
        float t = 0;
        while (t < 0.5f)
        {
            float progress = t / 0.5f;
            panelLevelUp.localPosition = Vector3.Lerp(levelUpStartPos, levelUpEndPos, progress);
            yield return null;
            t += Time.deltaTime;
        }
        panelLevelUp.localPosition = levelUpEndPos;
        // Holds for 2 seconds, then starts RaiseLevelUp by name, so StopCoroutine("RaiseLevelUp")
        // on this object can cancel it.
        yield return new WaitForSeconds(2);
        StartCoroutine("RaiseLevelUp");
    }

    public IEnumerator RaiseLevelUp()
    {
        Vector3 levelUpStartPos = panelLevelUp.localPosition;
        // Moves up 300 from wherever the panel is now, so it returns to its original spot only if
        // LowerLevelUp finished first.
        Vector3 levelUpEndPos = panelLevelUp.localPosition + new Vector3(0, 300, 0);            
        float t = 0;
        while (t < 0.5f)
        {
            float progress = t / 0.5f;
            panelLevelUp.localPosition = Vector3.Lerp(levelUpStartPos, levelUpEndPos, progress);
            yield return null;
            t += Time.deltaTime;
        }
        panelLevelUp.localPosition = levelUpEndPos;
        // Waits 3 more seconds at the raised spot before hiding the panel.
        yield return new WaitForSeconds(3);
        panelLevelUp.gameObject.SetActive(false);
    }

    public IEnumerator EnableTutorialObjects()
    {
        // Each call runs the next tutorial step. Steps 1 to 4 show tutorialObjects[step - 1], fade
        // in its three children, wait, then fade them out; the other steps are described at their
        // cases.
        tutorialCount++;
        switch (tutorialCount)
        {
            case 1:
                // Every other tutorial object is hidden before the chosen one is shown, so only
                // one is active after each step.
                foreach (GameObject g in tutorialObjects)
                {
                    if (g != tutorialObjects[0])
                    {
                        g.SetActive(false);
                    }
                }
                tutorialObjects[0].SetActive(true);
                fadeObject1 = tutorialObjects[0].transform.GetChild(0).gameObject;
                fadeObject2 = tutorialObjects[0].transform.GetChild(1).gameObject;
                fadeObject3 = tutorialObjects[0].transform.GetChild(2).gameObject;
                StartCoroutine("FadeInUI");
                // WaitForSeconds uses scaled time. Because FadeInUI lasts one second, the text
                // stays fully shown for about one second before FadeOutUI starts.
                yield return new WaitForSeconds(2);
                StartCoroutine("FadeOutUI");
                break;
            case 2:
                foreach (GameObject g in tutorialObjects)
                {
                    if (g != tutorialObjects[1])
                    {
                        g.SetActive(false);
                    }
                }
                tutorialObjects[1].SetActive(true);
                fadeObject1 = tutorialObjects[1].transform.GetChild(0).gameObject;
                fadeObject2 = tutorialObjects[1].transform.GetChild(1).gameObject;
                fadeObject3 = tutorialObjects[1].transform.GetChild(2).gameObject;
                StartCoroutine("FadeInUI");
                yield return new WaitForSeconds(2);
                StartCoroutine("FadeOutUI");
                break;
            case 3:
                foreach (GameObject g in tutorialObjects)
                {
                    if (g != tutorialObjects[2])
                    {
                        g.SetActive(false);
                    }
                }
                tutorialObjects[2].SetActive(true);
                fadeObject1 = tutorialObjects[2].transform.GetChild(0).gameObject;
                fadeObject2 = tutorialObjects[2].transform.GetChild(1).gameObject;
                fadeObject3 = tutorialObjects[2].transform.GetChild(2).gameObject;
                StartCoroutine("FadeInUI");
                yield return new WaitForSeconds(2);
                StartCoroutine("FadeOutUI");
                break;
            case 4:
                foreach (GameObject g in tutorialObjects)
                {
                    if (g != tutorialObjects[3])
                    {
                        g.SetActive(false);
                    }
                }
                tutorialObjects[3].SetActive(true);
                fadeObject1 = tutorialObjects[3].transform.GetChild(0).gameObject;
                fadeObject2 = tutorialObjects[3].transform.GetChild(1).gameObject;
                // Step 4 fades a grandchild, child 2's first child, which the fade coroutines
                // treat as a Renderer with a material because tutorialCount is 4. This step also
                // holds for 3 seconds instead of 2.
                fadeObject3 = tutorialObjects[3].transform.GetChild(2).gameObject.transform.GetChild(0).gameObject;
                StartCoroutine("FadeInUI");
                yield return new WaitForSeconds(3);
                StartCoroutine("FadeOutUI");
                break;
            case 5:
                foreach (GameObject g in tutorialObjects)
                {
                    if (g != tutorialObjects[5])
                    {
                        g.SetActive(false);
                    }
                }
                tutorialObjects[5].SetActive(true);
                // Step 5 only shows object 5 and slows time to 0.0001, nearly freezing play;
                // ShowFirstAttackTutorial sets it back to 1.
                Time.timeScale = .0001f;
                break;
            case 6:
                foreach (GameObject g in tutorialObjects)
                {
                    if (g != tutorialObjects[6])
                    {
                        g.SetActive(false);
                    }
                }
                tutorialObjects[6].SetActive(true);
                // Steps 6 and 7 reuse object 6 with the texts "tutorial8" and "tutorial10". The
                // label scale is 40 for English, 20 for Japanese, Chinese, HongKong and Taiwan,
                // and 30 for any other language.
                fadeObject1 = tutorialObjects[6].transform.GetChild(0).gameObject;
                fadeObject1.GetComponent<UILabel>().text = Localization.instance.Get("tutorial8");
                if (Localization.instance.currentLanguage == "English")
                {
                    fadeObject1.transform.localScale = new Vector3(40f, 40f, 1f);
                }
                else if (Localization.instance.currentLanguage == "Japanese" || Localization.instance.currentLanguage == "Chinese" || Localization.instance.currentLanguage == "HongKong" || Localization.instance.currentLanguage == "Taiwan")
                {
                    fadeObject1.transform.localScale = new Vector3(20f, 20f, 1f);
                }
                else
                {
                    fadeObject1.transform.localScale = new Vector3(30f, 30f, 1f);
                }
                fadeObject2 = tutorialObjects[6].transform.GetChild(1).gameObject;
                fadeObject3 = tutorialObjects[6].transform.GetChild(2).gameObject;
                StartCoroutine("FadeInUI");
                yield return new WaitForSeconds(2);
                StartCoroutine("FadeOutUI");
                break;
            case 7:
                foreach (GameObject g in tutorialObjects)
                {
                    if (g != tutorialObjects[6])
                    {
                        g.SetActive(false);
                    }
                }
                tutorialObjects[6].SetActive(true);
                fadeObject1 = tutorialObjects[6].transform.GetChild(0).gameObject;
                fadeObject1.GetComponent<UILabel>().text = Localization.instance.Get("tutorial10");
                if (Localization.instance.currentLanguage == "English")
                {
                    fadeObject1.transform.localScale = new Vector3(40f, 40f, 1f);
                }
                else if (Localization.instance.currentLanguage == "Japanese" || Localization.instance.currentLanguage == "Chinese" || Localization.instance.currentLanguage == "HongKong" || Localization.instance.currentLanguage == "Taiwan")
                {
                    fadeObject1.transform.localScale = new Vector3(20f, 20f, 1f);
                }
                else
                {
                    fadeObject1.transform.localScale = new Vector3(30f, 30f, 1f);
                }
                fadeObject2 = tutorialObjects[6].transform.GetChild(1).gameObject;
                fadeObject3 = tutorialObjects[6].transform.GetChild(2).gameObject;
                StartCoroutine("FadeInUI");
                yield return new WaitForSeconds(2);
                StartCoroutine("FadeOutUI");
                break;
            case 8:
                foreach (GameObject g in tutorialObjects)
                {
                    if (g != tutorialObjects[8])
                    {
                        g.SetActive(false);
                    }
                }
                tutorialObjects[8].SetActive(true);
                // Step 8 shows object 8; objects 4 and 7 are never shown by this method.
                fadeObject1 = tutorialObjects[8].transform.GetChild(0).gameObject;
                fadeObject2 = tutorialObjects[8].transform.GetChild(1).gameObject;
                fadeObject3 = tutorialObjects[8].transform.GetChild(2).gameObject;
                StartCoroutine("FadeInUI");
                yield return new WaitForSeconds(2);
                StartCoroutine("FadeOutUI");
                break;
            case 9:
                foreach (GameObject g in tutorialObjects)
                {
                    if (g != tutorialObjects[9])
                    {
                        g.SetActive(false);
                    }
                }
                tutorialObjects[9].SetActive(true);
                fadeObject1 = tutorialObjects[9].transform.GetChild(0).gameObject;
                fadeObject2 = tutorialObjects[9].transform.GetChild(1).gameObject;
                // Step 9 has only two children to fade, so fadeObject3 is cleared and the fades
                // skip it.
                fadeObject3 = null;
                StartCoroutine("FadeInUI");
                yield return new WaitForSeconds(2);
                StartCoroutine("FadeOutUI");
                // Saves the Tutorial key and turns GameManager's tutorial flag off right after the
                // final fade starts. It then waits three more seconds before hiding the tutorial
                // UI.
                PlayerPrefs.SetString("Tutorial", "Tutorial");
                GameManager.instance.tutorial = false;
                yield return new WaitForSeconds(3);
                DisableTutorialUI();
                break;
        }
    }

    IEnumerator ShowFirstAttackTutorial()
    {
        // Undoes step 5: restores normal time, hides object 5 and shows object 6 with the same
        // text and scaling as step 6. It does not change tutorialCount, so the next
        // EnableTutorialObjects call still runs step 6.
        Time.timeScale = 1f;
        tutorialObjects[5].SetActive(false);
        tutorialObjects[6].SetActive(true);
        fadeObject1 = tutorialObjects[6].transform.GetChild(0).gameObject;
        fadeObject1.GetComponent<UILabel>().text = Localization.instance.Get("tutorial8");
        if (Localization.instance.currentLanguage == "English")
        {
            fadeObject1.transform.localScale = new Vector3(40f, 40f, 1f);
        }
        else if (Localization.instance.currentLanguage == "Japanese" || Localization.instance.currentLanguage == "Chinese" || Localization.instance.currentLanguage == "HongKong" || Localization.instance.currentLanguage == "Taiwan")
        {
            fadeObject1.transform.localScale = new Vector3(20f, 20f, 1f);
        }
        else
        {
            fadeObject1.transform.localScale = new Vector3(30f, 30f, 1f);
        }
        fadeObject2 = tutorialObjects[6].transform.GetChild(1).gameObject;
        fadeObject3 = tutorialObjects[6].transform.GetChild(2).gameObject;
        StartCoroutine("FadeInUI");
        yield return new WaitForSeconds(2);
        StartCoroutine("FadeOutUI");
    }

    IEnumerator FadeOutUI()
    {        
        // Runs for one second of scaled time. Each frame lerps from white to the current RGB at
        // alpha 0, so alpha equals 1 - t; at t = 0.25 alpha is 0.75.
        float duration = 1.0f;
        for (float t = 0.0f; t < duration; t += Time.deltaTime)
        {
            startColor = Color.white;
            endColor = new Color(fadeObject1.GetComponent<UILabel>().color.r, fadeObject1.GetComponent<UILabel>().color.g, fadeObject1.GetComponent<UILabel>().color.b, 0);
            if (fadeObject2 != null)
            {
                endColor2 = new Color(fadeObject2.GetComponent<UISprite>().color.r, fadeObject2.GetComponent<UISprite>().color.g, fadeObject2.GetComponent<UISprite>().color.b, 0);
                fadeObject2.GetComponent<UISprite>().color = Color.Lerp(startColor, endColor2, t / duration);
            }
            if (fadeObject3 != null)
            {
                // Step 4's third target is a 3D object, so its material color is faded instead of
                // a UISprite.
                if (tutorialCount != 4)
                {
                    endColor3 = new Color(fadeObject3.GetComponent<UISprite>().color.r, fadeObject3.GetComponent<UISprite>().color.g, fadeObject3.GetComponent<UISprite>().color.b, 0);
                    fadeObject3.GetComponent<UISprite>().color = Color.Lerp(startColor, endColor3, t / duration);
                }
                else
                {
                    endColor3 = new Color(fadeObject3.GetComponent<Renderer>().material.color.r, fadeObject3.GetComponent<Renderer>().material.color.g, fadeObject3.GetComponent<Renderer>().material.color.b, 0);
                    fadeObject3.GetComponent<Renderer>().material.color = Color.Lerp(startColor, endColor3, t / duration);
                }
            }
            // No assignment follows the loop, so the last value written is from the last frame
            // with t under one second.
            fadeObject1.GetComponent<UILabel>().color = Color.Lerp(startColor, endColor, t / duration);
            yield return null;
        }        
    }

    IEnumerator FadeInUI()
    {        
        // Mirror of FadeOutUI: each frame lerps from the current RGB at alpha 0 to white, so alpha
        // equals t. The RGB also drifts toward white, because it is read back from the color set
        // the frame before.
        float duration = 1.0f;
        for (float t = 0.0f; t < duration; t += Time.deltaTime)
        {
            endColor = Color.white;
            startColor = new Color(fadeObject1.GetComponent<UILabel>().color.r, fadeObject1.GetComponent<UILabel>().color.g, fadeObject1.GetComponent<UILabel>().color.b, 0);
            if (fadeObject2 != null)
            {
                startColor2 = new Color(fadeObject2.GetComponent<UISprite>().color.r, fadeObject2.GetComponent<UISprite>().color.g, fadeObject2.GetComponent<UISprite>().color.b, 0);
                fadeObject2.GetComponent<UISprite>().color = Color.Lerp(startColor2, endColor, t / duration);
            }
            if (fadeObject3 != null)
            {
                if (tutorialCount != 4)
                {
                    startColor3 = new Color(fadeObject3.GetComponent<UISprite>().color.r, fadeObject3.GetComponent<UISprite>().color.g, fadeObject3.GetComponent<UISprite>().color.b, 0);
                    fadeObject3.GetComponent<UISprite>().color = Color.Lerp(startColor3, endColor, t / duration);
                }
                else
                {
                    startColor3 = new Color(fadeObject3.GetComponent<Renderer>().material.color.r, fadeObject3.GetComponent<Renderer>().material.color.g, fadeObject3.GetComponent<Renderer>().material.color.b, 0);
                    fadeObject3.GetComponent<Renderer>().material.color = Color.Lerp(startColor3, endColor, t / duration);
                }
            }
            fadeObject1.GetComponent<UILabel>().color = Color.Lerp(startColor, endColor, t / duration);
            yield return null;
        }        
    }
    public void Options()
    {
      
        // The checkbox shows whether the tutorial is on, read from GameManager each time.
        if (GameManager.instance.tutorial)
        {
            checkBox.isChecked = true;
        }
        else
        {
            checkBox.isChecked = false;
        }

        // Sensitivity has no default here: without a saved value the slider keeps its current
        // position. Music and sound default to 1.0.
        if (PlayerPrefs.HasKey("Sensitivity"))
        {
            optionSliders[0].sliderValue = PlayerPrefs.GetFloat("Sensitivity");
        }
        if (PlayerPrefs.HasKey("MusicVolume"))
        {
            optionSliders[1].sliderValue = PlayerPrefs.GetFloat("MusicVolume");
        }
        else
        {
            optionSliders[1].sliderValue = 1.0f;
        }
        if (PlayerPrefs.HasKey("SoundVolume"))
        {
            optionSliders[2].sliderValue = PlayerPrefs.GetFloat("SoundVolume");
        }
        else
        {
            optionSliders[2].sliderValue = 1.0f;
        }
    }

    public void Stats()
    {
        // Each line is a localized prefix, a space and a value. A missing score shows "0" and a
        // missing level shows "1".
        if (PlayerPrefs.HasKey("Score"))
        {
            statLabels[0].GetComponent<UILabel>().text = Localization.instance.Get("stat2") + " " + PlayerPrefs.GetInt("Score");
        }
        else
        {
            statLabels[0].GetComponent<UILabel>().text = Localization.instance.Get("stat2") + " 0";
        }
        statLabels[1].GetComponent<UILabel>().text = Localization.instance.Get("stat3") + " " + StatsManager.instance.mostCoins;
        statLabels[2].GetComponent<UILabel>().text = Localization.instance.Get("stat4") + " " + StatsManager.instance.mostKills;
        statLabels[3].GetComponent<UILabel>().text = Localization.instance.Get("stat6") + " " + StatsManager.instance.totalGames;
        statLabels[4].GetComponent<UILabel>().text = Localization.instance.Get("stat7") + " " + StatsManager.instance.totalCoins;
        statLabels[5].GetComponent<UILabel>().text = Localization.instance.Get("stat8") + " " + StatsManager.instance.totalKills;
        if (PlayerPrefs.HasKey("Level_" + GameManager.instance.activePlayer))
        {
            statLabels[6].GetComponent<UILabel>().text = Localization.instance.Get("stat11") + " " + PlayerPrefs.GetInt("Level_" + GameManager.instance.activePlayer);
        }
        else
        {
            statLabels[6].GetComponent<UILabel>().text = Localization.instance.Get("stat11") + " 1";
        }
        // Experience_<character> is read as a fraction for the slider and shown as a rounded
        // percent: 0.456 becomes RoundToInt(45.6) = 46, shown as "46%".
        if (PlayerPrefs.HasKey("Experience_" + GameManager.instance.activePlayer))
        {
            statLabels[7].GetComponent<UISlider>().sliderValue = PlayerPrefs.GetFloat("Experience_" + GameManager.instance.activePlayer);
            statLabels[8].GetComponent<UILabel>().text = Mathf.RoundToInt(PlayerPrefs.GetFloat("Experience_" + GameManager.instance.activePlayer) * 100).ToString() + "%";
        }
        else
        {
            statLabels[7].GetComponent<UISlider>().sliderValue = 0.0f;
            statLabels[8].GetComponent<UILabel>().text = "0%";
        }
    }

    public IEnumerator CountDown()
    {
        // Time.deltaTime divided by Time.timeScale gives real elapsed time, so the count runs at
        // normal speed even while play is slowed. Example: at timeScale 0.0001, a 1/60 s frame
        // reports a deltaTime of about 0.0000017, and dividing brings it back to about 0.0167.
        for (float t = 0.0f; t < 3.1f; t += Time.deltaTime / Time.timeScale)
        {
            // Shows "pause10" for the first second, "pause11" for the second and "pause12" for the
            // third. The last text stays until t reaches 3.1.
            if (t < 1)
            {
                countDownNumber.text = Localization.instance.Get("pause10");
            }
            if (t >= 1 && t < 2)
            {
                countDownNumber.text = Localization.instance.Get("pause11");
            }
            if (t >= 2 && t < 3)
            {
                countDownNumber.text = Localization.instance.Get("pause12");
            }
            yield return null;
        }
        // After the count, normal speed returns, the revive flag clears and the game-over panels
        // close by name.
        Time.timeScale = 1;     
        revive = false;
        DisableGameOverUI();
        // Restores the pause button: slot 0 when a ProVersion key exists, slot 1 otherwise.
        if (PlayerPrefs.HasKey("ProVersion"))
        {
            pauseButtons[0].SetActive(true);
        }
        else
        {
            pauseButtons[1].SetActive(true);
        }

        // Clearing resumeTutorial here means a later game-over during the tutorial goes back to
        // GameManager's ReviveTutorial path.
        if (resumeTutorial)
        {
            resumeTutorial = false;
        }
    }

    public IEnumerator ChooseCharacter()
    {
        // Turns on the selection object and starts its Move1 coroutine by name on the PlayerSelect
        // component, so that coroutine belongs to that component.
        choosePlayer.SetActive(true);
        choosePlayer.GetComponent<PlayerSelect>().StartCoroutine("Move1");
        // iTween moves the main camera along the "CharSelect" path over 2 seconds with linear
        // easing. The 2-second wait below matches it, so the new-game UI opens when the camera
        // arrives.
        iTween.MoveTo(Camera.main.gameObject, iTween.Hash("path", iTweenPath.GetPath("CharSelect"), "time", 2, "easeType", iTween.EaseType.linear));
        yield return new WaitForSeconds(2);
        EnableNewGameUI();
        // Of the new-game assets, only slots 0 and 1 are hidden; the rest keep their state.
        foreach (GameObject g in newGameAssets)
        {
            if (g == newGameAssets[0] || g == newGameAssets[1])
            {
                g.SetActive(false);
            }
        }
    }

    public void DisablePlayerChoose()
    {
        // GameObject.Find returns only active objects and null otherwise, so this call must come
        // while "PlayerChoose" is still active.
        GameObject.Find("PlayerChoose").SetActive(false);
    }

    public void DeactivateParticleAbilities()
    {
        // Hides every ability particle, the same reset EnableAbilitiesUI performs when it opens.
        foreach (GameObject g in instance.abilityParticles)
        {
            g.SetActive(false);
        }
    }

    public void DeactivateParticleArmor()
    {
        // Hides the same particle that EnableArmorUI hides on opening.
        instance.armorParticle.SetActive(false);
    }

    public void CameraClip()
    {
        // The main camera is enabled first in every case.
        if (!GameManager.instance.mainCam.enabled)
        {
            GameManager.instance.mainCam.enabled = true;
        }

        // Toggles the far clip plane: any value other than 250 or 55 becomes 250, while 250 or 55
        // becomes 0. Example: 100 goes to 250, and a second call then sets 0.
        if (GameManager.instance.mainCam.farClipPlane != 250 && GameManager.instance.mainCam.farClipPlane != 55)
        {
            GameManager.instance.mainCam.farClipPlane = 250;
        }
        else
        {
            GameManager.instance.mainCam.farClipPlane = 0;
        }
    }
                              	////////////////////// Game Over Sequence //////////////////////////////

    IEnumerator StartGameOverSequence()
    {
        // Clears the score, coin and percent labels, empties the XP bar and hides assets 5 and 6,
        // so the tally starts blank.
        gameOverAssets[7].GetComponent<UILabel>().text = null;
        gameOverAssets[2].GetComponent<UILabel>().text = null;
        gameOverAssets[3].GetComponent<UILabel>().text = null;
        gameOverAssets[4].GetComponent<UISlider>().sliderValue = 0;
        gameOverAssets[5].SetActive(false);
        gameOverAssets[6].SetActive(false);
        // The counts restart at 0, and the base scales are captured here before any pulse, so each
        // pulse returns to them.
        s = 0;
        sScale = gameOverAssets[2].transform.localScale;
        c = 0;
        cScale = gameOverAssets[3].transform.localScale;
        goDuration = 0.5f;
        scaleDuration = 0.25f;
        xpDuration = 1f;
        // After two seconds the tally chain begins: RaiseScore starts RaiseCoin, RaiseCoin starts
        // IncreaseXP, and IncreaseXP ends in NewHighScore, the final reveal or LevelUpReward. Each
        // link is started by name, so the string form of StopCoroutine can stop it.
        yield return new WaitForSeconds(2);
        StartCoroutine("RaiseScore", ScoreManager.instance.endScore);
        yield return new WaitForSeconds(1);
        // CameraClip runs one second after the tally starts, while RaiseScore is still going.
        CameraClip();
    }

    IEnumerator RaiseScore(int target)
    {
        // Counts from the current s to target over goDuration. The int cast truncates: with a
        // target of 1234 and progress 0.5, the label shows 617.
        int start = s;
        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.weaponSwoosh);
        for (float timer = 0; timer < goDuration; timer += Time.deltaTime)
        {
            float progress = timer / goDuration;
            s = (int)Mathf.Lerp(start, target, progress);
            gameOverAssets[2].GetComponent<UILabel>().text = s.ToString();
            yield return null;
        }
        // Snapped to the exact target because the loop's last progress is below 1.
        s = target;
        gameOverAssets[2].GetComponent<UILabel>().text = s.ToString();
        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.enemyBlock);
        // Pulses the label to 1.5 times its base scale over scaleDuration and back over the same
        // time, then restores the exact base.
        Vector3 startScale = sScale;
        for (float sizeTime = 0f; sizeTime < scaleDuration; sizeTime += Time.deltaTime)
        {
            float scale = sizeTime / scaleDuration;
            gameOverAssets[2].transform.localScale = Vector3.Lerp(startScale, startScale * 1.5f, scale);
            yield return null;
        }
        for (float sizeTime = 0f; sizeTime < scaleDuration; sizeTime += Time.deltaTime)
        {
            float scale = sizeTime / scaleDuration;
            gameOverAssets[2].transform.localScale = Vector3.Lerp(startScale * 1.5f, startScale, scale);
            yield return null;
        }
        gameOverAssets[2].transform.localScale = startScale;
        // Next link of the chain: the coins collected this run, read from CoinManager.
        StartCoroutine("RaiseCoin", CoinManager.instance.coinCount);
    }

    IEnumerator RaiseCoin(int target)
    {
        // Same count and pulse as RaiseScore, on the coin label and the counter c.
        int start = c;
        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.weaponSwoosh);
        for (float timer = 0; timer < goDuration; timer += Time.deltaTime)
        {
            float progress = timer / goDuration;
            c = (int)Mathf.Lerp(start, target, progress);
            gameOverAssets[3].GetComponent<UILabel>().text = c.ToString();
            yield return null;
        }
        c = target;
        gameOverAssets[3].GetComponent<UILabel>().text = c.ToString();
        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.enemyBlock);
        Vector3 startScale = cScale;
        for (float sizeTime = 0f; sizeTime < scaleDuration; sizeTime += Time.deltaTime)
        {
            float scale = sizeTime / scaleDuration;
            gameOverAssets[3].transform.localScale = Vector3.Lerp(startScale, startScale * 1.5f, scale);
            yield return null;
        }
        for (float sizeTime = 0f; sizeTime < scaleDuration; sizeTime += Time.deltaTime)
        {
            float scale = sizeTime / scaleDuration;
            gameOverAssets[3].transform.localScale = Vector3.Lerp(startScale * 1.5f, startScale, scale);
            yield return null;
        }
        gameOverAssets[3].transform.localScale = startScale;
        // Next link: the XP bar, with the saved Experience_<character> fraction as its target.
        StartCoroutine("IncreaseXP", PlayerPrefs.GetFloat("Experience_" + GameManager.instance.activePlayer));
    }

    IEnumerator IncreaseXP(float target)
    {
        // The bar always fills from 0 over xpDuration (one second), not from its previous value.
        float start = 0;
        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.powerUpFull);
        for (float timer = 0; timer < xpDuration; timer += Time.deltaTime)
        {
            float progress = timer / xpDuration;
            gameOverAssets[4].GetComponent<UISlider>().sliderValue = Mathf.Lerp(start, target, progress);
            yield return null;
        }
        gameOverAssets[4].GetComponent<UISlider>().sliderValue = target;
        // The percent is the target times 100, rounded, so 0.73 shows "73%".
        gameOverAssets[7].GetComponent<UILabel>().text = Mathf.RoundToInt(target * 100).ToString() + "%";
        // A score above the saved best plays the high-score banner first. NewHighScore then ends
        // the same way as the branches below.
        if (ScoreManager.instance.endScore > PlayerPrefs.GetInt("Score"))
        {
            StartCoroutine("NewHighScore");
        }
        else if (XPManager.instance.levelUp != true)
        {
            AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);
            // Without a level-up, every inactive game-over asset is turned on, including slots 5
            // and 6 hidden at the start, and an interstitial is shown when the plugin manager
            // exists.
            foreach (GameObject g in gameOverAssets)
            {
                if (!g.activeSelf)
                {
                    g.SetActive(true);
                }
            }
            if (PluginsManager.instance != null)
            {
                PluginsManager.instance.ShowInterstitial();
            }
        }
        else
        {
            // With a level-up, panel 5 is shown and LevelUpReward takes over.
            instance.gameOverPanels[5].SetActive(true);
            AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.levelUp);
            StartCoroutine("LevelUpReward");
        }
    }

    IEnumerator NewHighScore()
    {
        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.weaponSwoosh);
        // The best score is saved at once, before the banner animation.
        PlayerPrefs.SetInt("Score", ScoreManager.instance.endScore);
        gameOverPanels[6].SetActive(true);
        Vector3 startPos = gameOverPanels[6].transform.localPosition;
        // The banner slides to local y = 100 over half a second, holds for one second, slides back
        // and is hidden.
        Vector3 endPos = new Vector3(gameOverPanels[6].transform.localPosition.x, 100, gameOverPanels[6].transform.localPosition.z);
        for(float time = 0; time < 0.5f; time += Time.deltaTime)
        {
            gameOverPanels[6].transform.localPosition = Vector3.Lerp(startPos, endPos, time / 0.5f);            
            yield return null;
        }
        gameOverPanels[6].transform.localPosition = endPos;
        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.enemyBlock);
        yield return new WaitForSeconds(1f);
        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.weaponSwoosh);
        for (float t = 0; t < 0.5f; t += Time.deltaTime)
        {
            gameOverPanels[6].transform.localPosition = Vector3.Lerp(endPos, startPos, t / 0.5f);            
            yield return null;
        }
        gameOverPanels[6].transform.localPosition = startPos;
        gameOverPanels[6].SetActive(false);
        // Same ending as IncreaseXP: the final reveal without a level-up, or the reward panel with
        // one.
        if (XPManager.instance.levelUp != true)
        {
            AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);
            foreach (GameObject g in gameOverAssets)
            {
                if (!g.activeSelf)
                {
                    g.SetActive(true);
                }
            }
            if (PluginsManager.instance != null)
            {
                PluginsManager.instance.ShowInterstitial();
            }
        }
        else
        {
            instance.gameOverPanels[5].SetActive(true);
            AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.levelUp);
            StartCoroutine("LevelUpReward");
        }
    }

    IEnumerator LevelUpReward()
    {
        // Before each reward, clears the message and amount, hides the reward group and both
        // icons, and resets the amount label to white at scale (40, 40, 1).
        levelUpAssets[0].GetComponent<UILabel>().text = null;
        levelUpAssets[1].GetComponent<UILabel>().text = null;
        levelUpAssets[2].SetActive(false);
        levelUpAssets[3].SetActive(false);
        levelUpAssets[4].SetActive(false);
        levelUpAssets[1].GetComponent<UILabel>().color = Color.white;
        levelUpAssets[1].transform.localScale = new Vector3(40f, 40f, 1f);

        // The panel is placed at x = -1000 and slid to x = 0 over goDuration, keeping its y and z.
        gameOverPanels[5].transform.localPosition = new Vector3(-1000f, gameOverPanels[5].transform.localPosition.y, gameOverPanels[5].transform.localPosition.z);
        startPosRewards = gameOverPanels[5].transform.localPosition;
        endPosRewards = new Vector3(0, gameOverPanels[5].transform.localPosition.y, gameOverPanels[5].transform.localPosition.z);
        for(float timer = 0; timer < goDuration; timer += Time.deltaTime)
        {
            float progress = timer / goDuration;
            gameOverPanels[5].transform.localPosition = Vector3.Lerp(startPosRewards, endPosRewards, progress);
            yield return null;
        }
        gameOverPanels[5].transform.localPosition = endPosRewards;
        // Japanese adds the "go17b" text after the level number. Other languages use "go17", the
        // level and an exclamation mark, then "go18" on a new line.
        if (Localization.instance.currentLanguage != "Japanese")
        {
            levelUpAssets[0].GetComponent<UILabel>().text = Localization.instance.Get("go17") + " " + XPManager.instance.level + "! \n" + Localization.instance.Get("go18");
        }
        else
        {
            levelUpAssets[0].GetComponent<UILabel>().text = Localization.instance.Get("go17") + " " + XPManager.instance.level + " " + Localization.instance.Get("go17b") + "! \n" + Localization.instance.Get("go18");
        }
        // Rewards by new level: 2 gives 50 coins, 3 one gem, 4 100 coins, 5 two gems, 6 200 coins,
        // 7 300 coins, 8 three gems, 9 500 coins and 10 five gems. Any other level shows only the
        // message. Object 3 goes with coin rewards and object 4 with gem rewards.
        switch (XPManager.instance.level)
        {
            case 2:
                levelUpAssets[2].SetActive(true);
                levelUpAssets[3].SetActive(true);
                levelUpAssets[1].GetComponent<UILabel>().text = "x50";
                // The count target is the new total, not the reward: with 1200 saved coins, level
                // 2 passes 1250.
                coinReward = PlayerPrefs.GetInt("CoinTotal") + 50;
                StartCoroutine("CountUpCoin", coinReward);
                break;
            case 3:
                levelUpAssets[2].SetActive(true);
                levelUpAssets[4].SetActive(true);
                levelUpAssets[1].GetComponent<UILabel>().text = "x1";
                gemReward = PlayerPrefs.GetInt("GemTotal") + 1;
                StartCoroutine("CountUpGem", gemReward);
                break;
            case 4:
                levelUpAssets[2].SetActive(true);
                levelUpAssets[3].SetActive(true);
                levelUpAssets[1].GetComponent<UILabel>().text = "x100";
                coinReward = PlayerPrefs.GetInt("CoinTotal") + 100;
                StartCoroutine("CountUpCoin", coinReward);
                break;
            case 5:
                levelUpAssets[2].SetActive(true);
                levelUpAssets[4].SetActive(true);
                levelUpAssets[1].GetComponent<UILabel>().text = "x2";
                gemReward = PlayerPrefs.GetInt("GemTotal") + 2;
                StartCoroutine("CountUpGem", gemReward);
                break;
            case 6:
                levelUpAssets[2].SetActive(true);
                levelUpAssets[3].SetActive(true);
                levelUpAssets[1].GetComponent<UILabel>().text = "x200";
                coinReward = PlayerPrefs.GetInt("CoinTotal") + 200;
                StartCoroutine("CountUpCoin", coinReward);
                break;
            case 7:
                levelUpAssets[2].SetActive(true);
                levelUpAssets[3].SetActive(true);
                levelUpAssets[1].GetComponent<UILabel>().text = "x300";
                coinReward = PlayerPrefs.GetInt("CoinTotal") + 300;
                StartCoroutine("CountUpCoin", coinReward);
                break;
            case 8:
                levelUpAssets[2].SetActive(true);
                levelUpAssets[4].SetActive(true);
                levelUpAssets[1].GetComponent<UILabel>().text = "x3";
                gemReward = PlayerPrefs.GetInt("GemTotal") + 3;
                StartCoroutine("CountUpGem", gemReward);
                break;
            case 9:
                levelUpAssets[2].SetActive(true);
                levelUpAssets[3].SetActive(true);
                levelUpAssets[1].GetComponent<UILabel>().text = "x500";
                coinReward = PlayerPrefs.GetInt("CoinTotal") + 500;
                StartCoroutine("CountUpCoin", coinReward);
                break;
            case 10:
                levelUpAssets[2].SetActive(true);
                levelUpAssets[4].SetActive(true);
                levelUpAssets[1].GetComponent<UILabel>().text = "x5";
                gemReward = PlayerPrefs.GetInt("GemTotal") + 5;
                StartCoroutine("CountUpGem", gemReward);
                break;
        }
    }

    IEnumerator CountUpCoin(int coin)
    {
        // The amount label pulses from a fixed (40, 40, 1) to 1.5 times that and back, regardless
        // of any scale set elsewhere.
        Vector3 startScale = new Vector3(40, 40, 1);
        Vector3 endScale = Vector3.zero;
        Vector3 startPosLabel = levelUpAssets[1].transform.localPosition;
        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.weaponSwoosh);
        for (float sizeTime = 0f; sizeTime < scaleDuration; sizeTime += Time.deltaTime)
        {
            float scale = sizeTime / scaleDuration;
            levelUpAssets[1].transform.localScale = Vector3.Lerp(startScale, startScale * 1.5f, scale);
            yield return null;
        }
        for (float sizeTime = 0f; sizeTime < scaleDuration; sizeTime += Time.deltaTime)
        {
            float scale = sizeTime / scaleDuration;
            levelUpAssets[1].transform.localScale = Vector3.Lerp(startScale * 1.5f, startScale, scale);
            yield return null;
        }
        levelUpAssets[1].transform.localScale = startScale;
        // Counts the coin-total label from the saved CoinTotal up to the new total over
        // goDuration. Meanwhile the amount label fades to clear, shrinks to zero and moves toward
        // that total label.
        int start = PlayerPrefs.GetInt("CoinTotal");
        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.enemyBlock);
        for (float timer = 0; timer < goDuration; timer += Time.deltaTime)
        {
            float progress = timer / goDuration;
            coinR = (int)Mathf.Lerp(start, coin, progress);
            gameOverAssets[1].GetComponent<UILabel>().text = coinR.ToString();
            levelUpAssets[1].GetComponent<UILabel>().color = Color.Lerp(Color.white, Color.clear, progress);
            levelUpAssets[1].transform.localScale = Vector3.Lerp(startScale, endScale, progress);
            // The lerp starts from the label's current position each frame, so it closes a growing
            // share of the remaining distance rather than moving at an even speed.
            levelUpAssets[1].transform.localPosition = Vector3.Lerp(levelUpAssets[1].transform.localPosition, gameOverAssets[1].transform.localPosition, progress);
            yield return null;
        }
        coinR = coin;
        gameOverAssets[1].GetComponent<UILabel>().text = coinR.ToString();
        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);
        // Afterward the reward group is hidden, and the amount label is put back in place, white
        // and full size, ready for the next reward.
        levelUpAssets[2].SetActive(false);
        levelUpAssets[1].transform.localPosition = startPosLabel;
        levelUpAssets[1].GetComponent<UILabel>().color = Color.white;
        levelUpAssets[1].transform.localScale = startScale;
        // The new total is saved only after the count finishes; an interstitial is then shown when
        // the plugin manager exists.
        PlayerPrefs.SetInt("CoinTotal", coin);
        if (PluginsManager.instance != null)
        {
            PluginsManager.instance.ShowInterstitial();
        }
    }

    IEnumerator CountUpGem(int gem)
    {
        // Same steps as CountUpCoin, but counting the gem-total label gameOverAssets[0] and saving
        // GemTotal. It shares coinR with CountUpCoin.
        Vector3 startScale = new Vector3(40, 40, 1);
        Vector3 endScale = Vector3.zero;
        Vector3 startPosLabel = levelUpAssets[1].transform.localPosition;
        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.weaponSwoosh);
        for (float sizeTime = 0f; sizeTime < scaleDuration; sizeTime += Time.deltaTime)
        {
            float scale = sizeTime / scaleDuration;
            levelUpAssets[1].transform.localScale = Vector3.Lerp(startScale, startScale * 1.5f, scale);
            yield return null;
        }
        for (float sizeTime = 0f; sizeTime < scaleDuration; sizeTime += Time.deltaTime)
        {
            float scale = sizeTime / scaleDuration;
            levelUpAssets[1].transform.localScale = Vector3.Lerp(startScale * 1.5f, startScale, scale);
            yield return null;
        }
        levelUpAssets[1].transform.localScale = startScale;
        int start = PlayerPrefs.GetInt("GemTotal");
        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.enemyBlock);
        for (float timer = 0; timer < goDuration; timer += Time.deltaTime)
        {
            float progress = timer / goDuration;
            coinR = (int)Mathf.Lerp(start, gem, progress);
            gameOverAssets[0].GetComponent<UILabel>().text = coinR.ToString();
            levelUpAssets[1].GetComponent<UILabel>().color = Color.Lerp(Color.white, Color.clear, progress);
            levelUpAssets[1].transform.localScale = Vector3.Lerp(startScale, endScale, progress);
            levelUpAssets[1].transform.localPosition = Vector3.Lerp(levelUpAssets[1].transform.localPosition, gameOverAssets[0].transform.localPosition, progress);
            yield return null;
        }
        coinR = gem;
        gameOverAssets[0].GetComponent<UILabel>().text = coinR.ToString();
        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);
        levelUpAssets[2].SetActive(false);
        levelUpAssets[1].transform.localPosition = startPosLabel;
        levelUpAssets[1].GetComponent<UILabel>().color = Color.white;
        levelUpAssets[1].transform.localScale = startScale;
        // GemTotal is written last, after the animation has finished.
        PlayerPrefs.SetInt("GemTotal", gem);
        if (PluginsManager.instance != null)
        {
            PluginsManager.instance.ShowInterstitial();
        }
    }
}
