/*
 * Handles every click on the menu, pause, store, upgrade, character and language buttons in one
 * method that branches on the clicked GameObject's name, so one component can sit on many buttons.
 * Most branches swap panels through UIManager's paired Enable and Disable calls, refresh the gem
 * and coin labels from PlayerPrefs, and read or write per-character keys ending in _Sting or
 * _Lioness. The state they share lives outside this class. GameManager.activePlayer chooses the
 * character branch, and UIManager fields such as armorCountSting, weaponCount and positionInt
 * carry choices from one click to the next, while PlayerPrefs keeps coins, levels and choices
 * between sessions. Two coroutines slide the two character icons across the carousel and then snap
 * them to their final slots.
 */
using UnityEngine;

using System.Collections;

using UnityEngine.SceneManagement;



/// <summary>
/// Apart from four inspector references, the class keeps no state of its own. Every decision reads
/// UIManager, GameManager, PlayerPrefs or another singleton at click time, so any two buttons that
/// carry this component share all their state through those objects and not through fields here.
/// </summary>
public class Button_SubMenu : MonoBehaviour
{
    /// <summary>
    /// Label that UpdateCollectibles fills with the saved GemTotal. It may be left unassigned,
    /// because that method checks it for null before writing.
    /// </summary>
    public UILabel gems;
    /// <summary>
    /// Label for the saved CoinTotal. UpdateCollectibles skips it when it is null, but the armor
    /// purchase branches call GetComponent on it directly. Any button whose name reaches
    /// Button_UpgradeArmorYes therefore needs this field assigned.
    /// </summary>
    public UILabel coins;
    public GameObject storeBackButton;
    /// <summary>
    /// Label shown under the character carousel and in the new-game picker. The carousel opening
    /// and both slide coroutines switch it between the char1 and char2 texts, and Button_Sting and
    /// Button_Lioness write intro texts into it. Every branch that writes it needs the field
    /// assigned.
    /// </summary>
    public UILabel characterSelectLabel;

    /// <summary>
    /// Entry point for a click. Nothing in this class calls it, so it is reached by its message
    /// name from the UI event system. The switch matches gameObject.name exactly and is
    /// case-sensitive. There is no default branch, so a button that is renamed in the scene, or
    /// whose name is not listed, does nothing when clicked.
    /// </summary>
    void OnClick()
    {

        switch (gameObject.name)
        {
            // Opens the abilities screen. The abilities panel is enabled first, then its view
            // camera is moved to the height that suits the current screen size, then the totals
            // are refreshed. Only after that is the main menu switched off, so the menu stays up
            // until the new screen is fully set.
            case "Button_Abilities":
                UIManager.instance.EnableAbilitiesUI();

                // abilityViewCam is a GameObject field on UIManager. Only its transform is needed
                // here, to shift it vertically.
                Transform abilityViewCam = UIManager.instance.abilityViewCam.transform;

                // The resolution flags fall into two groups with different camera heights. 960x640
                // and 1024x768 use y 2829, and the five other listed sizes use y 2700, which is
                // 129 units lower. If UIManager has none of these flags set, neither branch runs
                // and the camera keeps its previous height. Only y changes; x and z are copied
                // from the current local position.
                if (UIManager.instance.is960x640 || UIManager.instance.is1024x768)
                {
                    abilityViewCam.localPosition = new Vector3(abilityViewCam.localPosition.x, 2829, abilityViewCam.localPosition.z);
                }
                else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280)
                {
                    abilityViewCam.localPosition = new Vector3(abilityViewCam.localPosition.x, 2700, abilityViewCam.localPosition.z);
                }

                // Refreshes the gem and coin labels from PlayerPrefs. Most branches that open or
                // leave a screen call it, so the totals shown match the saved values even after
                // coins were spent on another screen.
                UpdateCollectibles();

                UIManager.instance.DisableMenuUI();


                break;

            // Reverse of Button_Abilities: the menu is enabled, the totals are refreshed and the
            // abilities UI is disabled. The ability camera height is left where Button_Abilities
            // put it.
            case "Button_BackAbilities":
                UIManager.instance.EnableMenuUI();

                UpdateCollectibles();

                UIManager.instance.DisableAbilitiesUI();


                break;

            // The discount offer replaces the main screen. Button_CloseDiscount switches the same
            // two back in the opposite order: main on first, discount off second.
            case "Button_Discount":
                UIManager.instance.EnableDiscountUI();

                UIManager.instance.DisableMainUI();

                break;

            case "Button_CloseDiscount":
                UIManager.instance.EnableMainUI();

                UIManager.instance.DisableDiscountUI();


                break;

            // Button_Video, Button_Video_Store and Button_Share all make the same request to
            // PluginsManager for a rewarded video. What reward follows, and when, is decided
            // outside this class, so this branch changes no totals itself.
            case "Button_Video":
                PluginsManager.instance.PlayRewardedVideoAd();

                break;

            case "Button_Video_Store":
                PluginsManager.instance.PlayRewardedVideoAd();

                break;

            case "Button_Share":
                PluginsManager.instance.PlayRewardedVideoAd();


                break;



            // Opens the store on its first page. storeAssets[0] is shown and storeAssets[1] and
            // [2] are hidden, so the store always opens on the same page, whatever page was left
            // open last time.
            case "Button_Store":
                UIManager.instance.EnableStoreUI();

                UpdateCollectibles();

                // storeAssets holds Transforms, so .gameObject is needed to toggle them. Index 0
                // is the first page, 1 and 2 are other pages, and 3 and 4 are parents whose first
                // child carries a UISprite that is tinted below.
                UIManager.instance.storeAssets[0].gameObject.SetActive(true);
                UIManager.instance.storeAssets[1].gameObject.SetActive(false);
                UIManager.instance.storeAssets[2].gameObject.SetActive(false);

                // The view camera comes from the GUI_Position component on storeAssets[0]. That
                // component must be on the first store page; if it is missing, this line throws
                // before the menu is disabled, and the store and the menu stay enabled together.
                Transform storeViewCam = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;


                // Store heights follow the same two resolution groups as the abilities camera: y
                // 4809 for 960x640 and 1024x768, and y 4470 for the other five sizes, a gap of 339
                // units. Resolutions not in either list leave the camera where it was.
                if (UIManager.instance.is960x640 || UIManager.instance.is1024x768)
                {
                    storeViewCam.localPosition = new Vector3(storeViewCam.localPosition.x, 4809, storeViewCam.localPosition.z);
                }
                else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280)
                {
                    storeViewCam.localPosition = new Vector3(storeViewCam.localPosition.x, 4470, storeViewCam.localPosition.z);
                }

                // Resets the first child sprite of storeAssets[3] to white. On this path
                // storeAssets[4] is not changed. The paths that reach the store from character
                // select or from a failed armor purchase also grey storeAssets[4].
                UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;


                // The menu is switched off last, after the store page and camera are set.
                UIManager.instance.DisableMenuUI();


                break;

            // Leaves the game-over screen for the main menu. Button_MenuUpgrade runs the same
            // three steps in the same order.
            case "Button_Upgrade":
                UIManager.instance.EnableMenuUI();

                UpdateCollectibles();

                UIManager.instance.DisableGameOverUI();


                break;

            // Returns to the first store page from inside the store. The page toggles, camera
            // height and sprite reset are the same as Button_Store, but the store is not enabled,
            // the totals are not refreshed and the menu is not touched, because this button is
            // only clicked while the store is already showing.
            case "Button_Shop":
                UIManager.instance.storeAssets[0].gameObject.SetActive(true);
                UIManager.instance.storeAssets[1].gameObject.SetActive(false);
                UIManager.instance.storeAssets[2].gameObject.SetActive(false);

                Transform storeCam1 = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;

                if (UIManager.instance.is960x640 || UIManager.instance.is1024x768)
                {
                    storeCam1.localPosition = new Vector3(storeCam1.localPosition.x, 4809, storeCam1.localPosition.z);
                }
                else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280)
                {
                    storeCam1.localPosition = new Vector3(storeCam1.localPosition.x, 4470, storeCam1.localPosition.z);
                }

                UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;


                break;

            // Returns from the page at storeAssets[2] to the first page. storeAssets[1] is not
            // touched here and keeps its current active state. The first page is shown before the
            // camera moves, and storeAssets[2] is hidden last.
            case "Button_BackPurchase":
                UIManager.instance.storeAssets[0].gameObject.SetActive(true);

                Transform storeCam2 = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;

                if (UIManager.instance.is960x640 || UIManager.instance.is1024x768)
                {
                    storeCam2.localPosition = new Vector3(storeCam2.localPosition.x, 4809, storeCam2.localPosition.z);
                }
                else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280)
                {
                    storeCam2.localPosition = new Vector3(storeCam2.localPosition.x, 4470, storeCam2.localPosition.z);
                }

                UIManager.instance.storeAssets[2].gameObject.SetActive(false);


                break;

            // Closes the store and goes back to the menu. The totals are refreshed between the two
            // steps, so a purchase made in the store shows on the menu labels.
            case "Button_BackStore":
                UIManager.instance.EnableMenuUI();

                UpdateCollectibles();

                UIManager.instance.DisableStoreUI();


                break;






            // Opens the armor screen and picks which armor icon to show from the active
            // character's saved choice. armorUpgrades[0], the upgrade dialog opened by
            // Button_UpgradeArmor, is hidden so it never shows on entry. armorUpgrades[10] gets
            // its collider enabled and its first-child sprite reset to white.
            case "Button_Armor":
                UIManager.instance.EnableArmorUI();

                UIManager.instance.armorUpgrades[0].SetActive(false);

                UIManager.instance.armorUpgrades[10].GetComponent<Collider>().enabled = true;

                UIManager.instance.armorUpgrades[10].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;

                // Sting and Lioness share the iconArmor array. Sting uses indices 0 to 2 and
                // Lioness uses 3 to 5, while each keeps its own slot counter from 0 to 2. If
                // activePlayer is neither name, for example null after Button_NoCharacter, no icon
                // or counter changes, but the totals still refresh and the menu is still switched
                // off.
                if (GameManager.instance.activePlayer == "Sting")
                {
                    // The saved CurrentArmor_Sting value picks the slot. A saved value outside 0
                    // to 2 matches no case, so the icons and armorCountSting keep their previous
                    // state. A missing key takes the else branch, which behaves exactly like a
                    // saved 0.
                    if (PlayerPrefs.HasKey("CurrentArmor_Sting"))
                    {
                        switch (PlayerPrefs.GetInt("CurrentArmor_Sting"))
                        {
                            case 0:
                                // Every icon except the chosen one is switched off, then the
                                // chosen one is switched on, so exactly one armor icon is visible.
                                // The comparison is by object reference, so the loop also hides
                                // Lioness's icons 3 to 5.
                                foreach (GameObject armor in UIManager.instance.iconArmor)
                                {
                                    if (armor != UIManager.instance.iconArmor[0])
                                    {
                                        armor.SetActive(false);
                                    }
                                }

                                UIManager.instance.iconArmor[0].SetActive(true);

                                // armorCountSting is the slot that Button_UpgradeArmor and
                                // Button_UpgradeArmorYes read later to decide which
                                // Armor{n}Level_Sting key and which prices apply. Setting it here
                                // ties the upgrade dialog to the armor that is being shown.
                                UIManager.instance.armorCountSting = 0;

                                break;
                            case 1:
                                foreach (GameObject armor in UIManager.instance.iconArmor)
                                {
                                    if (armor != UIManager.instance.iconArmor[1])
                                    {
                                        armor.SetActive(false);
                                    }
                                }

                                // Slot 1 for Sting is iconArmor[1]. The index equals the slot
                                // because Sting's icons start at 0.
                                UIManager.instance.iconArmor[1].SetActive(true);

                                UIManager.instance.armorCountSting = 1;

                                break;
                            case 2:
                                foreach (GameObject armor in UIManager.instance.iconArmor)
                                {
                                    if (armor != UIManager.instance.iconArmor[2])
                                    {
                                        armor.SetActive(false);
                                    }
                                }

                                // Slot 2 shows iconArmor[2] and records slot 2, which the upgrade
                                // handlers price at 5000 and then 10000 coins.
                                UIManager.instance.iconArmor[2].SetActive(true);

                                UIManager.instance.armorCountSting = 2;

                                break;
                        }
                    }
                    else
                    {
                        // No saved choice yet, so the first Sting icon is shown and slot 0 is
                        // used, the same result as a saved 0.
                        foreach (GameObject armor in UIManager.instance.iconArmor)
                        {
                            if (armor != UIManager.instance.iconArmor[0])
                            {
                                armor.SetActive(false);
                            }
                        }

                        UIManager.instance.iconArmor[0].SetActive(true);

                        UIManager.instance.armorCountSting = 0;
                    }
                }
                else if (GameManager.instance.activePlayer == "Lioness")
                {
                    // Same pattern for Lioness, shifted by three in iconArmor. A saved slot 0
                    // shows icon 3, slot 1 shows icon 4 and slot 2 shows icon 5. For example, a
                    // saved CurrentArmor_Lioness of 2 leaves only iconArmor[5] active and sets
                    // armorCountLioness to 2.
                    if (PlayerPrefs.HasKey("CurrentArmor_Lioness"))
                    {
                        switch (PlayerPrefs.GetInt("CurrentArmor_Lioness"))
                        {
                            case 0:
                                foreach (GameObject armor in UIManager.instance.iconArmor)
                                {
                                    // Every icon other than index 3 is hidden, including all three
                                    // of Sting's icons.
                                    if (armor != UIManager.instance.iconArmor[3])
                                    {
                                        armor.SetActive(false);
                                    }
                                }

                                UIManager.instance.iconArmor[3].SetActive(true);

                                // armorCountLioness is kept apart from armorCountSting, so
                                // switching characters does not carry one character's slot over to
                                // the other.
                                UIManager.instance.armorCountLioness = 0;

                                break;
                            case 1:
                                foreach (GameObject armor in UIManager.instance.iconArmor)
                                {
                                    if (armor != UIManager.instance.iconArmor[4])
                                    {
                                        armor.SetActive(false);
                                    }
                                }

                                UIManager.instance.iconArmor[4].SetActive(true);

                                UIManager.instance.armorCountLioness = 1;

                                break;
                            case 2:
                                foreach (GameObject armor in UIManager.instance.iconArmor)
                                {
                                    if (armor != UIManager.instance.iconArmor[5])
                                    {
                                        armor.SetActive(false);
                                    }
                                }

                                UIManager.instance.iconArmor[5].SetActive(true);

                                UIManager.instance.armorCountLioness = 2;

                                break;
                        }
                    }
                    else
                    {
                        // Missing key: Lioness starts at icon 3, slot 0, exactly as if 0 had been
                        // saved.
                        foreach (GameObject armor in UIManager.instance.iconArmor)
                        {
                            if (armor != UIManager.instance.iconArmor[3])
                            {
                                armor.SetActive(false);
                            }
                        }

                        UIManager.instance.iconArmor[3].SetActive(true);

                        UIManager.instance.armorCountLioness = 0;
                    }
                }

                // The totals are refreshed and the menu is switched off only after the icon and
                // counter are set, for either character.
                UpdateCollectibles();

                UIManager.instance.DisableMenuUI();


                break;

            // Back from armor. Unlike most back buttons, this one disables the armor UI before
            // refreshing the totals. The totals only read PlayerPrefs, so the order does not
            // change what the labels show.
            case "Button_BackArmor":
                UIManager.instance.EnableMenuUI();

                UIManager.instance.DisableArmorUI();

                UpdateCollectibles();

                break;




            // Stats screen. After the panel swap and the totals refresh, UIManager.Stats() is
            // called last, while the stats panel is already enabled.
            case "Button_Stats":
                UIManager.instance.EnableStatsUI();

                UIManager.instance.DisableMenuUI();

                UpdateCollectibles();

                UIManager.instance.Stats();

                break;

            // Back from stats, with the same three steps as opening it, in reverse.
            case "Button_BackStats":
                UIManager.instance.EnableMenuUI();

                UIManager.instance.DisableStatsUI();

                UpdateCollectibles();

                break;



            // Opens the weapons screen showing the weapon saved for the active character.
            // weaponLabels[3] always gets the weapon17 text. weaponLabels[0] gets the weapon name,
            // and [1] and [2] get two numbers that depend only on the slot and are the same for
            // both characters.
            case "Button_Weapons":
                UIManager.instance.weaponLabels[3].text = Localization.instance.Get("weapon17");

                // Sting's weapons are single objects at weapons[0] to [5], indexed directly by the
                // saved slot. weaponCount records the slot for later clicks. A saved value outside
                // 0 to 5 matches no case, so weapons, labels and weaponCount keep their previous
                // state.
                if (GameManager.instance.activePlayer == "Sting")
                {
                    if (PlayerPrefs.HasKey("CurrentWeapon_Sting"))
                    {
                        switch (PlayerPrefs.GetInt("CurrentWeapon_Sting"))
                        {
                            case 0:
                                // Every weapon but the chosen one is hidden, then the chosen one
                                // is shown, so only one weapon model is on. Lioness's paired
                                // objects at 6 to 17 are hidden here too.
                                foreach (GameObject weapon in UIManager.instance.weapons)
                                {
                                    if (weapon != UIManager.instance.weapons[0])
                                    {
                                        weapon.SetActive(false);
                                    }
                                }

                                UIManager.instance.weapons[0].SetActive(true);

                                UIManager.instance.weaponCount = 0;

                                // Slot 0 texts: name key weapon11, with the numbers 1 and 0.
                                // Sting's name keys run from weapon11 to weapon16 for slots 0 to
                                // 5.
                                UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon11");

                                // The number pairs written to weaponLabels[1] and [2] for each
                                // slot, for both characters, are: slot 0 gives 1 and 0, slot 1
                                // gives 1 and 1, slot 2 gives 2 and 1, slot 3 gives 3 and 1, slot
                                // 4 gives 3 and 2, and slot 5 gives 4 and 3. They are written as
                                // string literals, not taken from any stored stat.
                                UIManager.instance.weaponLabels[1].text = "1";
                                UIManager.instance.weaponLabels[2].text = "0";

                                break;
                            case 1:
                                foreach (GameObject weapon in UIManager.instance.weapons)
                                {
                                    if (weapon != UIManager.instance.weapons[1])
                                    {
                                        weapon.SetActive(false);
                                    }
                                }

                                UIManager.instance.weapons[1].SetActive(true);

                                // weaponCount is set to the same value as the saved slot, 1 here,
                                // so later handlers see the slot that is on screen.
                                UIManager.instance.weaponCount = 1;

                                UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon12");

                                UIManager.instance.weaponLabels[1].text = "1";
                                UIManager.instance.weaponLabels[2].text = "1";

                                break;
                            case 2:
                                foreach (GameObject weapon in UIManager.instance.weapons)
                                {
                                    if (weapon != UIManager.instance.weapons[2])
                                    {
                                        weapon.SetActive(false);
                                    }
                                }

                                UIManager.instance.weapons[2].SetActive(true);

                                UIManager.instance.weaponCount = 2;

                                // Slot 2 is the first slot where the first number rises to 2.
                                UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon13");
                                UIManager.instance.weaponLabels[1].text = "2";
                                UIManager.instance.weaponLabels[2].text = "1";

                                break;
                            case 3:
                                foreach (GameObject weapon in UIManager.instance.weapons)
                                {
                                    if (weapon != UIManager.instance.weapons[3])
                                    {
                                        weapon.SetActive(false);
                                    }
                                }

                                UIManager.instance.weapons[3].SetActive(true);

                                UIManager.instance.weaponCount = 3;

                                UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon14");
                                UIManager.instance.weaponLabels[1].text = "3";
                                UIManager.instance.weaponLabels[2].text = "1";

                                break;
                            case 4:
                                foreach (GameObject weapon in UIManager.instance.weapons)
                                {
                                    if (weapon != UIManager.instance.weapons[4])
                                    {
                                        weapon.SetActive(false);
                                    }
                                }

                                UIManager.instance.weapons[4].SetActive(true);

                                UIManager.instance.weaponCount = 4;

                                // Slot 4 shows weapon15 with 3 and 2; compared with slot 3, only
                                // the second number changes.
                                UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon15");
                                UIManager.instance.weaponLabels[1].text = "3";
                                UIManager.instance.weaponLabels[2].text = "2";

                                break;
                            case 5:
                                foreach (GameObject weapon in UIManager.instance.weapons)
                                {
                                    if (weapon != UIManager.instance.weapons[5])
                                    {
                                        weapon.SetActive(false);
                                    }
                                }

                                UIManager.instance.weapons[5].SetActive(true);

                                UIManager.instance.weaponCount = 5;

                                // Slot 5 is Sting's last weapon, weapon16, with the highest pair,
                                // 4 and 3.
                                UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon16");
                                UIManager.instance.weaponLabels[1].text = "4";
                                UIManager.instance.weaponLabels[2].text = "3";

                                break;
                        }
                    }
                    else
                    {
                        // No saved weapon: Sting falls back to slot 0, with the same model and
                        // texts as a saved 0.
                        foreach (GameObject weapon in UIManager.instance.weapons)
                        {
                            if (weapon != UIManager.instance.weapons[0])
                            {
                                weapon.SetActive(false);
                            }
                        }

                        UIManager.instance.weapons[0].SetActive(true);

                        UIManager.instance.weaponCount = 0;

                        UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon11");

                        UIManager.instance.weaponLabels[1].text = "1";
                        UIManager.instance.weaponLabels[2].text = "0";
                    }
                }
                else if (GameManager.instance.activePlayer == "Lioness")
                {
                    // Lioness's weapons come in pairs. Slot s shows weapons[6 + 2s] and weapons[7
                    // + 2s], so slot 0 is 6 and 7 and slot 5 is 16 and 17. weaponCount is one
                    // field shared by both characters, unlike the separate armor counters, so it
                    // always holds the slot of whichever character was opened last.
                    if (PlayerPrefs.HasKey("CurrentWeapon_Lioness"))
                    {
                        switch (PlayerPrefs.GetInt("CurrentWeapon_Lioness"))
                        {
                            case 0:
                                foreach (GameObject weapon in UIManager.instance.weapons)
                                {
                                    // Both objects of the pair are skipped by the loop and
                                    // switched on afterwards. Every other weapon object, including
                                    // all of Sting's, is switched off.
                                    if (weapon != UIManager.instance.weapons[6] && weapon != UIManager.instance.weapons[7])
                                    {
                                        weapon.SetActive(false);
                                    }
                                }

                                UIManager.instance.weapons[6].SetActive(true);
                                UIManager.instance.weapons[7].SetActive(true);

                                UIManager.instance.weaponCount = 0;

                                // Lioness's name keys run from weapon1 to weapon6 for slots 0 to
                                // 5.
                                UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon1");

                                UIManager.instance.weaponLabels[1].text = "1";
                                UIManager.instance.weaponLabels[2].text = "0";

                                break;
                            case 1:
                                foreach (GameObject weapon in UIManager.instance.weapons)
                                {
                                    if (weapon != UIManager.instance.weapons[8] && weapon != UIManager.instance.weapons[9])
                                    {
                                        weapon.SetActive(false);
                                    }
                                }

                                UIManager.instance.weapons[8].SetActive(true);
                                UIManager.instance.weapons[9].SetActive(true);

                                // For example, a saved CurrentWeapon_Lioness of 1 keeps weapons[8]
                                // and [9] on, sets weaponCount to 1 and shows weapon2 with 1 and
                                // 1.
                                UIManager.instance.weaponCount = 1;

                                UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon2");

                                UIManager.instance.weaponLabels[1].text = "1";
                                UIManager.instance.weaponLabels[2].text = "1";

                                break;
                            case 2:
                                foreach (GameObject weapon in UIManager.instance.weapons)
                                {
                                    if (weapon != UIManager.instance.weapons[10] && weapon != UIManager.instance.weapons[11])
                                    {
                                        weapon.SetActive(false);
                                    }
                                }

                                // Slot 2 keeps the pair at 10 and 11: 6 + 2×2 and 7 + 2×2.
                                UIManager.instance.weapons[10].SetActive(true);
                                UIManager.instance.weapons[11].SetActive(true);

                                UIManager.instance.weaponCount = 2;

                                UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon3");
                                UIManager.instance.weaponLabels[1].text = "2";
                                UIManager.instance.weaponLabels[2].text = "1";

                                break;
                            case 3:
                                foreach (GameObject weapon in UIManager.instance.weapons)
                                {
                                    if (weapon != UIManager.instance.weapons[12] && weapon != UIManager.instance.weapons[13])
                                    {
                                        weapon.SetActive(false);
                                    }
                                }

                                UIManager.instance.weapons[12].SetActive(true);
                                UIManager.instance.weapons[13].SetActive(true);

                                UIManager.instance.weaponCount = 3;

                                UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon4");
                                UIManager.instance.weaponLabels[1].text = "3";
                                UIManager.instance.weaponLabels[2].text = "1";

                                break;
                            case 4:
                                foreach (GameObject weapon in UIManager.instance.weapons)
                                {
                                    if (weapon != UIManager.instance.weapons[14] && weapon != UIManager.instance.weapons[15])
                                    {
                                        weapon.SetActive(false);
                                    }
                                }

                                // Slot 4 keeps the pair at 14 and 15, with the same numbers, 3 and
                                // 2, as Sting's slot 4.
                                UIManager.instance.weapons[14].SetActive(true);
                                UIManager.instance.weapons[15].SetActive(true);

                                UIManager.instance.weaponCount = 4;

                                UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon5");
                                UIManager.instance.weaponLabels[1].text = "3";
                                UIManager.instance.weaponLabels[2].text = "2";

                                break;
                            case 5:
                                foreach (GameObject weapon in UIManager.instance.weapons)
                                {
                                    if (weapon != UIManager.instance.weapons[16] && weapon != UIManager.instance.weapons[17])
                                    {
                                        weapon.SetActive(false);
                                    }
                                }

                                // Slot 5 keeps the last pair, 16 and 17, the highest indices used
                                // in weapons.
                                UIManager.instance.weapons[16].SetActive(true);
                                UIManager.instance.weapons[17].SetActive(true);

                                UIManager.instance.weaponCount = 5;

                                UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon6");
                                UIManager.instance.weaponLabels[1].text = "4";
                                UIManager.instance.weaponLabels[2].text = "3";

                                break;
                        }
                    }
                    else
                    {
                        // Missing key: Lioness starts with the pair 6 and 7 at slot 0.
                        foreach (GameObject weapon in UIManager.instance.weapons)
                        {
                            if (weapon != UIManager.instance.weapons[6] && weapon != UIManager.instance.weapons[7])
                            {
                                weapon.SetActive(false);
                            }
                        }

                        UIManager.instance.weapons[6].SetActive(true);
                        UIManager.instance.weapons[7].SetActive(true);

                        UIManager.instance.weaponCount = 0;

                        UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon1");

                        UIManager.instance.weaponLabels[1].text = "1";
                        UIManager.instance.weaponLabels[2].text = "0";
                    }
                }

                // The weapons panel is enabled only after the models and labels are set. This is
                // the reverse of the armor branch, which enables its panel first.
                UIManager.instance.EnableWeaponsUI();

                UpdateCollectibles();

                UIManager.instance.DisableMenuUI();


                break;

            // Back from weapons: the menu is enabled, the totals are refreshed, and the weapons UI
            // is disabled last.
            case "Button_BackWeapons":
                UIManager.instance.EnableMenuUI();

                UpdateCollectibles();

                UIManager.instance.DisableWeaponsUI();


                break;



            // Options screen. UIManager.Options() runs before the panels are arranged. Then
            // optionsPanels[0] is shown and the credits panel [1] is hidden, so options always
            // open on the first page. Panel [2] is not touched here.
            case "Button_Options":
                UIManager.instance.EnableOptionsUI();

                UpdateCollectibles();

                UIManager.instance.Options();

                UIManager.instance.optionsPanels[0].SetActive(true);
                UIManager.instance.optionsPanels[1].SetActive(false);

                UIManager.instance.DisableMenuUI();

                break;

            // Leaving options is the only place where the three slider values are written to
            // PlayerPrefs, under Sensitivity, MusicVolume and SoundVolume. Closing the screen any
            // other way does not save slider changes. The values are stored as read, with no range
            // check.
            case "Button_BackOptions":
                UIManager.instance.EnableMenuUI();

                UpdateCollectibles();

                // Slider order is fixed: index 0 is sensitivity, 1 is music volume and 2 is sound
                // volume. Reordering optionSliders in the scene would store each value under the
                // wrong key.
                PlayerPrefs.SetFloat("Sensitivity", UIManager.instance.optionSliders[0].sliderValue);
                PlayerPrefs.SetFloat("MusicVolume", UIManager.instance.optionSliders[1].sliderValue);
                PlayerPrefs.SetFloat("SoundVolume", UIManager.instance.optionSliders[2].sliderValue);

                UIManager.instance.DisableOptionsUI();


                break;

            // The credits and privacy pages each replace optionsPanels[0], and the matching back
            // button shows [0] again and hides the page. Credits is [1] and privacy is [2]. In
            // each handler the new page is shown before the old one is hidden.
            case "Button_Credits":
                UIManager.instance.optionsPanels[1].SetActive(true);

                UpdateCollectibles();

                UIManager.instance.optionsPanels[0].SetActive(false);

                break;

            case "Button_BackCredits":
                UIManager.instance.optionsPanels[0].SetActive(true);

                UpdateCollectibles();

                UIManager.instance.optionsPanels[1].SetActive(false);

                break;

            // Privacy uses panel [2], which Button_Options does not reset. If privacy was left
            // open some other way, it can still be active the next time options open.
            case "Button_Privacy":
                UIManager.instance.optionsPanels[2].SetActive(true);

                UpdateCollectibles();

                UIManager.instance.optionsPanels[0].SetActive(false);

                break;

            case "Button_BackPrivacy":
                UIManager.instance.optionsPanels[0].SetActive(true);

                UpdateCollectibles();

                UIManager.instance.optionsPanels[2].SetActive(false);

                break;



            // From the main screen into the menu. CameraClip runs after the totals refresh and
            // before the main UI is switched off.
            case "Button_Menu":
                UIManager.instance.EnableMenuUI();

                UpdateCollectibles();

                UIManager.instance.CameraClip();

                UIManager.instance.DisableMainUI();

                break;

            // Game over to menu, with the same three steps as Button_Upgrade.
            case "Button_MenuGameOver":
                UIManager.instance.EnableMenuUI();

                UpdateCollectibles();

                UIManager.instance.DisableGameOverUI();

                break;




            // Pauses only when the time scale is exactly 1. A second tap while paused, or while
            // time runs at any other rate, does nothing. The scale is set to 0.0001 and not 0, so
            // scaled time creeps forward instead of stopping: code driven by Time.deltaTime or
            // Invoke still runs, ten thousand times slower.
            case "Button_Pause":
                if (Time.timeScale == 1f)
                {
                    Time.timeScale = 0.0001f;
                    UIManager.instance.EnablePauseUI();

                    // Every pause button is hidden while the pause UI is up. Button_YesMenu turns
                    // one of them back on; the other paths shown here do not.
                    foreach (GameObject button in UIManager.instance.pauseButtons)
                    {
                        button.SetActive(false);
                    }
                }

                break;

            // Resume does not restore the time scale itself. It flags a revive, marks the tutorial
            // for resuming if one is running, enables the game-over UI, starts UIManager's
            // CountDown coroutine by name, and then hides the pause UI with false. Because the
            // coroutine is started by a string, renaming CountDown in UIManager is not caught at
            // compile time.
            case "Button_Resume":
                if (GameManager.instance.tutorial)
                {
                    // resumeTutorial is only set, never cleared, on this path. Whatever reads it
                    // owns resetting it.
                    UIManager.instance.resumeTutorial = true;
                }

                UIManager.instance.revive = true;

                UIManager.instance.EnableGameOverUI();

                UIManager.instance.StartCoroutine("CountDown");

                UIManager.instance.DisablePauseUI(false);

                break;

            // pauseUIPanel[2] is the panel shown by Button_MenuPause and hidden by Button_NoMenu.
            // pauseUIPanel[3] is the one for Button_Restart and Button_NoRestart. The show and
            // hide buttons change nothing else; the Yes buttons carry out the action.
            case "Button_MenuPause":
                UIManager.instance.pauseUIPanel[2].SetActive(true);

                break;

            case "Button_Restart":
                UIManager.instance.pauseUIPanel[3].SetActive(true);

                break;

            case "Button_NoMenu":
                UIManager.instance.pauseUIPanel[2].SetActive(false);

                break;

            case "Button_NoRestart":
                UIManager.instance.pauseUIPanel[3].SetActive(false);

                break;

            // Confirms leaving to the menu. Exactly one pause button is restored: pauseButtons[0]
            // when a ProVersion key exists in PlayerPrefs, whatever its value, and pauseButtons[1]
            // otherwise.
            case "Button_YesMenu":
                if (PlayerPrefs.HasKey("ProVersion"))
                {
                    UIManager.instance.pauseButtons[0].SetActive(true);
                }
                else
                {
                    UIManager.instance.pauseButtons[1].SetActive(true);
                }

                // ResetFromPause(false) runs after the menu is enabled and before CameraClip. The
                // game UI is then disabled, and the pause UI last with true, whereas Button_Resume
                // and Button_YesRestart pass false.
                UIManager.instance.EnableMenuUI();

                GameManager.instance.ResetFromPause(false);

                UIManager.instance.CameraClip();

                UpdateCollectibles();

                UIManager.instance.DisableGameUI();

                UIManager.instance.DisablePauseUI(true);

                break;

            // Restart from pause. ResetFromPause(true) runs first, then the main UI and the pause
            // UI are switched off. The menu is never enabled on this path.
            case "Button_YesRestart":
                GameManager.instance.ResetFromPause(true);

                UIManager.instance.DisableMainUI();

                UIManager.instance.DisablePauseUI(false);

                break;


            // Declines the gem offer. canGetGem is cleared before the game-over coroutine starts,
            // and the music fade is started on AudioMusic. Both coroutines are started by name on
            // their own singletons.
            case "Button_NoGems":
                UIManager.instance.canGetGem = false;
                GameManager.instance.StartCoroutine("ShowGameOverUI");
                AudioMusic.instance.StartCoroutine("FadeMusic");

                break;

            // Returns to game over from a sub-screen and resets three flags: a gem can be shown
            // again but cannot be taken, and no revive is pending. revive false here is the
            // opposite of what Button_Resume sets.
            case "Button_BackToGameOver":
                UIManager.instance.canShowGem = true;
                UIManager.instance.canGetGem = false;
                UIManager.instance.revive = false;

                UIManager.instance.EnableGameOverUI();


                break;

            // Closes the level-up panel, gameOverPanels[5]. At XP level 3, gameOverPanels[7] is
            // shown instead of the regular game-over assets. At any other level, every inactive
            // asset in gameOverAssets is switched on. The level-up panel is hidden in both cases.
            case "Button_BackFromLevelUp":
                if (XPManager.instance.level != 3)
                {
                    foreach (GameObject gameOverAsset in UIManager.instance.gameOverAssets)
                    {
                        // activeSelf reads the object's own flag, so an asset that is hidden only
                        // because its parent is inactive still counts as active and is skipped.
                        if (!gameOverAsset.activeSelf)
                        {
                            gameOverAsset.SetActive(true);
                        }
                    }
                }
                else
                {
                    UIManager.instance.gameOverPanels[7].SetActive(true);
                }

                UIManager.instance.gameOverPanels[5].SetActive(false);

                break;


            // Same three steps as Button_Upgrade and Button_MenuGameOver: menu on, totals
            // refreshed, game-over UI off.
            case "Button_MenuUpgrade":
                UIManager.instance.EnableMenuUI();

                UpdateCollectibles();

                UIManager.instance.DisableGameOverUI();

                break;






            // Opens challenges. The camera heights use the same two resolution groups, tested in
            // the opposite order. The value is y 5958 for 1136x640, 600x1024, 1200x1920, 480x800
            // and 720x1280, and y 6352 for 1024x768 and 960x640, a gap of 394 units. Here the
            // taller value belongs to the first group checked in the other screens.
            case "Button_Challenges":
                Transform challengeCam = UIManager.instance.challengePanel.GetComponent<GUI_Position>().viewCam;

                if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280)
                {
                    challengeCam.localPosition = new Vector3(challengeCam.localPosition.x, 5958, challengeCam.localPosition.z);
                }
                else if (UIManager.instance.is1024x768 || UIManager.instance.is960x640)
                {
                    challengeCam.localPosition = new Vector3(challengeCam.localPosition.x, 6352, challengeCam.localPosition.z);
                }

                // ChallengesManager is brought up to date in four steps before the panel is
                // enabled: abilities, then armor and weapons, then Initialize, then
                // DisplayUpdates. Any step that depends on an earlier one relies on this order,
                // and all four finish before EnableChallengesUI.
                ChallengesManager.instance.UpdateAbilities();

                ChallengesManager.instance.UpdateArmorAndWeapons();

                ChallengesManager.instance.Initialize();

                ChallengesManager.instance.DisplayUpdates();

                UIManager.instance.EnableChallengesUI();

                UpdateCollectibles();

                UIManager.instance.DisableMenuUI();

                break;

            // Back from challenges, following the usual pattern of enabling the menu first and
            // disabling the screen last.
            case "Button_BackChallenges":
                UIManager.instance.EnableMenuUI();

                UpdateCollectibles();

                UIManager.instance.DisableChallengesUI();

                break;




            // Opens the character carousel with the active character in the middle.
            // characterIcon[0] is Sting's icon and characterIcon[1] is Lioness's. positionInt is
            // reset to 0, which means the active character is centred, and locks[1] is hidden.
            case "Button_Characters":
                UIManager.instance.EnableCharactersUI();

                UIManager.instance.locks[1].SetActive(false);

                UIManager.instance.positionInt = 0;

                // The select label starts on char1. The slide coroutines switch it to char2 when
                // an unowned character moves to the centre.
                characterSelectLabel.text = Localization.instance.Get("char1");

                if (GameManager.instance.activePlayer == "Sting")
                {
                    // The active icon goes to local (0,0,0) and the other to local x -10, which
                    // sets both the centred and the waiting positions in the parent's space.
                    UIManager.instance.characterIcon[0].transform.localPosition = Vector3.zero;
                    UIManager.instance.characterIcon[1].transform.localPosition = new Vector3(-10, 0, 0);
                    // characterTitle.text is the carousel's selection state.
                    // Button_SelectCharacter compares it with the literal names, so these exact
                    // strings must stay as they are and not be localized.
                    UIManager.instance.characterTitle.text = "Sting";


                }
                else if (GameManager.instance.activePlayer == "Lioness")
                {
                    UIManager.instance.characterIcon[1].transform.localPosition = Vector3.zero;
                    UIManager.instance.characterIcon[0].transform.localPosition = new Vector3(-10, 0, 0);
                    UIManager.instance.characterTitle.text = "Lioness";

                }

                UpdateCollectibles();

                UIManager.instance.DisableMenuUI();


                break;

            // Back from the carousel to the menu. The icon positions are left where they are;
            // Button_Characters resets them on the next opening.
            case "Button_BackCharacters":
                UIManager.instance.EnableMenuUI();

                UpdateCollectibles();

                UIManager.instance.DisableCharactersUI();


                break;

            // positionInt toggles between 0, with the active character centred, and 1, with the
            // other character centred. With two characters, both arrows toggle the same way; the
            // direction only picks which coroutine animates the swap. The value is flipped before
            // the coroutine starts because the coroutine reads it on every frame.
            case "Button_MoveCharacterRight":
                if (UIManager.instance.positionInt == 0)
                {
                    UIManager.instance.positionInt = 1;
                }
                else
                {
                    UIManager.instance.positionInt = 0;
                }

                // Each click starts a new coroutine on this component. The coroutine runs on the
                // button's own object, so deactivating that object stops the slide partway.
                StartCoroutine(MoveCharacterRight());

                break;

            // Same toggle as the right arrow. MoveCharacterLeft slides the icons the other way and
            // snaps them to the left-hand slots.
            case "Button_MoveCharacterLeft":
                if (UIManager.instance.positionInt == 0)
                {
                    UIManager.instance.positionInt = 1;
                }
                else
                {
                    UIManager.instance.positionInt = 0;
                }

                StartCoroutine(MoveCharacterLeft());

                break;

            // Acts on whichever name is in characterTitle. An owned character, marked by a
            // PlayerPrefs key equal to its name, becomes the active player. An unowned one sends
            // the player to the store instead. Any other title text matches neither branch and the
            // click does nothing.
            case "Button_SelectCharacter":
                if (UIManager.instance.characterTitle.text == "Sting")
                {
                    if (PlayerPrefs.HasKey("Sting"))
                    {
                        // activePlayer and the saved ActivePlayer change first, so the taunt, XP,
                        // prefs, equipment, animation and life calls that follow all run with the
                        // new character already selected.
                        GameManager.instance.activePlayer = "Sting";

                        PlayerPrefs.SetString("ActivePlayer", "Sting");

                        // Both coroutines are started by name on the IconAnimation_Idle of
                        // characterIcon[0], so that component must be on Sting's icon.
                        UIManager.instance.characterIcon[0].GetComponent<IconAnimation_Idle>().StartCoroutine("Taunt");
                        UIManager.instance.characterIcon[0].GetComponent<IconAnimation_Idle>().StartCoroutine("PlayerAudio");

                        // The setup chain is level cache, XP modifier, prefs, armor, weapon, then
                        // player life. Button_YesCharacter runs the same chain, but only this
                        // branch also calls Player_Controller.CacheAnimations, which sits between
                        // the equipment calls and StartLife.
                        XPManager.instance.CachePlayerLevel();
                        XPManager.instance.XPMod();

                        UIManager.instance.SetPrefs();

                        UIManager.instance.EquipCurrentArmor();

                        UIManager.instance.EquipCurrentWeapon();

                        Player_Controller.instance.CacheAnimations();

                        // Life is started last, after the armor and weapon for the new character
                        // are equipped.
                        Player_Life.instance.StartLife();
                    }
                    else
                    {
                        // Unowned Sting: the store opens on its first page exactly as Button_Store
                        // does, with two differences. storeAssets[4]'s first-child sprite is
                        // greyed to RGB 128,128,128, and the character screen, not the menu, is
                        // disabled. activePlayer is not changed.
                        UIManager.instance.EnableStoreUI();

                        UpdateCollectibles();

                        UIManager.instance.storeAssets[0].gameObject.SetActive(true);
                        UIManager.instance.storeAssets[1].gameObject.SetActive(false);
                        UIManager.instance.storeAssets[2].gameObject.SetActive(false);

                        Transform storeCam = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;


                        if (UIManager.instance.is960x640 || UIManager.instance.is1024x768)
                        {
                            storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4809, storeCam.localPosition.z);
                        }
                        else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280)
                        {
                            storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4470, storeCam.localPosition.z);
                        }

                        UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;

                        // Color32 takes bytes, so 128 is the midpoint of 0 to 255 and gives an
                        // opaque mid-grey, alpha 255.
                        UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color32(128, 128, 128, 255);


                        UIManager.instance.DisableCharactersUI();
                    }
                }
                else if (UIManager.instance.characterTitle.text == "Lioness")
                {
                    // Lioness's version of the Sting branch, using characterIcon[1] and the
                    // Lioness ownership key.
                    if (PlayerPrefs.HasKey("Lioness"))
                    {
                        GameManager.instance.activePlayer = "Lioness";

                        PlayerPrefs.SetString("ActivePlayer", "Lioness");

                        UIManager.instance.characterIcon[1].GetComponent<IconAnimation_Idle>().StartCoroutine("Taunt");
                        UIManager.instance.characterIcon[1].GetComponent<IconAnimation_Idle>().StartCoroutine("PlayerAudio");

                        XPManager.instance.CachePlayerLevel();
                        XPManager.instance.XPMod();

                        UIManager.instance.SetPrefs();

                        UIManager.instance.EquipCurrentArmor();

                        UIManager.instance.EquipCurrentWeapon();

                        Player_Controller.instance.CacheAnimations();

                        Player_Life.instance.StartLife();
                    }
                    else
                    {
                        // Unowned Lioness gets the same store setup, including the greyed
                        // storeAssets[4] sprite.
                        UIManager.instance.EnableStoreUI();

                        UpdateCollectibles();

                        UIManager.instance.storeAssets[0].gameObject.SetActive(true);
                        UIManager.instance.storeAssets[1].gameObject.SetActive(false);
                        UIManager.instance.storeAssets[2].gameObject.SetActive(false);

                        Transform storeCam = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;


                        if (UIManager.instance.is960x640 || UIManager.instance.is1024x768)
                        {
                            storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4809, storeCam.localPosition.z);
                        }
                        else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280)
                        {
                            storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4470, storeCam.localPosition.z);
                        }

                        UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;

                        UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color32(128, 128, 128, 255);


                        UIManager.instance.DisableCharactersUI();
                    }
                }

                break;


            // New-game picker. Choosing a character sets activePlayer at once but saves nothing.
            // newGameAssets[1] appears, [2] and [3] are hidden, and the label gets intro5 for
            // Sting or intro4 for Lioness. Nothing reaches PlayerPrefs until Button_YesCharacter.
            case "Button_Sting":
                GameManager.instance.activePlayer = "Sting";

                UIManager.instance.newGameAssets[1].SetActive(true);
                UIManager.instance.newGameAssets[2].SetActive(false);
                UIManager.instance.newGameAssets[3].SetActive(false);

                characterSelectLabel.text = Localization.instance.Get("intro5");

                break;

            // Lioness pick, with the same asset toggles as Button_Sting; only the name and the
            // label key differ.
            case "Button_Lioness":
                GameManager.instance.activePlayer = "Lioness";

                UIManager.instance.newGameAssets[1].SetActive(true);
                UIManager.instance.newGameAssets[2].SetActive(false);
                UIManager.instance.newGameAssets[3].SetActive(false);

                characterSelectLabel.text = Localization.instance.Get("intro4");

                break;

            // Cancels the pick. activePlayer becomes null and the three assets flip back. While it
            // is null, every branch that tests for Sting or Lioness takes neither path.
            case "Button_NoCharacter":
                GameManager.instance.activePlayer = null;

                UIManager.instance.newGameAssets[2].SetActive(true);
                UIManager.instance.newGameAssets[3].SetActive(true);
                UIManager.instance.newGameAssets[1].SetActive(false);

                break;

            // Confirms the new-game character. For the picked name it writes the ownership key
            // with value 1, ActivePlayer, and a starting Level of 1. It then cross-fades the
            // select animation on the matching child of choosePlayer, moves that child to local z
            // -1.16 and hides the other child. Here child 1 is Sting and child 0 is Lioness, the
            // reverse of characterIcon.
            case "Button_YesCharacter":
                if (GameManager.instance.activePlayer == "Sting")
                {
                    // Writing the Sting key is what makes HasKey("Sting") true in the carousel and
                    // in Button_SelectCharacter. The value 1 itself is never compared in this
                    // class.
                    PlayerPrefs.SetInt("Sting", 1);

                    PlayerPrefs.SetString("ActivePlayer", "Sting");

                    PlayerPrefs.SetInt("Level_Sting", 1);

                    UIManager.instance.choosePlayer.transform.GetChild(1).GetComponent<Animation>().CrossFade("CharSelect");
                    UIManager.instance.choosePlayer.transform.GetChild(1).localPosition = new Vector3(0, 0, -1.16f);
                    UIManager.instance.choosePlayer.transform.GetChild(0).gameObject.SetActive(false);
                }
                else if (GameManager.instance.activePlayer == "Lioness")
                {
                    // Lioness ownership, ActivePlayer and starting level are written the same way,
                    // and the Lioness clip is L_CharSelect.
                    PlayerPrefs.SetInt("Lioness", 1);

                    PlayerPrefs.SetString("ActivePlayer", "Lioness");

                    PlayerPrefs.SetInt("Level_Lioness", 1);

                    UIManager.instance.choosePlayer.transform.GetChild(0).GetComponent<Animation>().CrossFade("L_CharSelect");
                    UIManager.instance.choosePlayer.transform.GetChild(0).localPosition = new Vector3(0, 0, -1.16f);
                    UIManager.instance.choosePlayer.transform.GetChild(1).gameObject.SetActive(false);
                }

                // These calls run even when activePlayer is null, in which case no prefs were
                // written above.
                XPManager.instance.CachePlayerLevel();
                XPManager.instance.XPMod();

                UIManager.instance.SetPrefs();

                UIManager.instance.EquipCurrentArmor();

                UIManager.instance.EquipCurrentWeapon();

                // StartLife is called on the Player_Life of the first active object tagged Player
                // found by FindWithTag, not through Player_Life.instance as in
                // Button_SelectCharacter.
                GameObject.FindWithTag("Player").GetComponent<Player_Life>().StartLife();

                // The PlayerSelect component on choosePlayer is allowed to attack, then
                // PlayerAudio and Move2 are started by name. Move2 receives 15f as its single
                // argument.
                UIManager.instance.choosePlayer.GetComponent<PlayerSelect>().canAttack = true;

                UIManager.instance.choosePlayer.GetComponent<PlayerSelect>().StartCoroutine("PlayerAudio");

                UIManager.instance.choosePlayer.GetComponent<PlayerSelect>().StartCoroutine("Move2", 15f);

                // The main camera follows the iTween path named CharOut at constant speed, over 6
                // seconds for Sting and 7 for Lioness. iTweenPath.GetPath looks the path up by
                // that name, so the path in the scene must carry it. With activePlayer null,
                // neither tween starts.
                if (GameManager.instance.activePlayer == "Sting")
                {
                    iTween.MoveTo(Camera.main.gameObject, iTween.Hash("path", iTweenPath.GetPath("CharOut"), "time", 6, "easeType", iTween.EaseType.linear));
                }
                else if (GameManager.instance.activePlayer == "Lioness")
                {
                    iTween.MoveTo(Camera.main.gameObject, iTween.Hash("path", iTweenPath.GetPath("CharOut"), "time", 7, "easeType", iTween.EaseType.linear));
                }

                // The new-game UI is switched off last, after the camera move has been started.
                UIManager.instance.DisableNewGameUI();

                break;


            // Hides tutorialObjects[4] and sets the time scale back to exactly 1. This also lets
            // Button_Pause work again, since it only pauses at a scale of 1.
            case "Button_RageTutorial":
                UIManager.instance.tutorialObjects[4].SetActive(false);

                Time.timeScale = 1;

                break;


            // Opens the upgrade dialog for the armor in the current slot. Every armor button
            // collider is switched off while the dialog is up, and Button_UpgradeArmorYes and
            // Button_BackArmorUpgrade are the two paths that switch them back on. The dialog only
            // shows figures; coins are spent in Button_UpgradeArmorYes.
            case "Button_UpgradeArmor":
                UIManager.instance.armorUpgrades[0].SetActive(true);

                foreach (Collider col in UIManager.instance.armorButtonColliders)
                {
                    col.enabled = false;
                }

                // The coin total is captured once as text for the price labels. The checks below
                // read PlayerPrefs again, which gives the same value within this click. A missing
                // CoinTotal reads as 0, so the label then shows 0 against the price.
                string cCoinTotal = PlayerPrefs.GetInt("CoinTotal").ToString();

                // With activePlayer null or unknown, the dialog is still shown and the colliders
                // stay off, but no labels are filled. Button_BackArmorUpgrade restores the
                // colliders.
                if (GameManager.instance.activePlayer == "Sting")
                {


                    // Prices per slot and level: slot 0 costs 250 then 500, slot 1 costs 1500 then
                    // 3000, and slot 2 costs 5000 then 10000. Level 2 is the cap. The dialog's
                    // labels are [1] armor name, [2] progress, [3] and [4] the two figures, and
                    // [5] coins against price. [9] is the buy button, and exactly one of [11],
                    // [12] and [13] is enabled, for affordable, capped and unaffordable.
                    switch (UIManager.instance.armorCountSting)
                    {
                        case 0:
                            // Sting's name keys are armor15, armor16 and armor17 for slots 0 to 2.
                            // Lioness uses armor1, armor6 and armor7.
                            UIManager.instance.armorUpgrades[1].GetComponent<UILabel>().text = Localization.instance.Get("armor15");

                            // A saved level picks the case. With no key yet, the else branch shows
                            // the same figures as level 0.
                            if (PlayerPrefs.HasKey("Armor0Level_Sting"))
                            {
                                switch (PlayerPrefs.GetInt("Armor0Level_Sting"))
                                {
                                    case 0:
                                        // Level 0 of slot 0 shows progress (1/3) and figures 1 and
                                        // 1(+1). The figure carrying (+1) is tinted green and the
                                        // other white.
                                        UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";

                                        //Current
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "1";
                                        //Next
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "1(+1)";

                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;

                                        // The price label reads total/price, for example 180/250
                                        // with 180 coins. At 250 or more it turns green and label
                                        // [11] shows; below that it turns red and [13] shows. The
                                        // buy collider [9] is enabled in both cases, so an
                                        // unaffordable press still reaches Button_UpgradeArmorYes,
                                        // which then opens the store.
                                        UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = cCoinTotal + "/250";

                                        // The check is inclusive: exactly 250 coins counts as
                                        // enough, matching the >= test in the purchase handler.
                                        if (PlayerPrefs.GetInt("CoinTotal") >= 250)
                                        {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;

                                            UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = true;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
                                        }
                                        else
                                        {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;

                                            UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = true;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
                                        }

                                        break;
                                    case 1:
                                        // Level 1 shows progress (2/3) and price 500. Now the
                                        // first figure carries (+1) and turns green, while the
                                        // second goes white.
                                        UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(2/3)";

                                        //Current
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "2(+1)";
                                        //Next
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "1";

                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.green;
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;

                                        UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = cCoinTotal + "/500";

                                        if (PlayerPrefs.GetInt("CoinTotal") >= 500)
                                        {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;

                                            UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = true;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
                                        }
                                        else
                                        {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;

                                            UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = true;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
                                        }

                                        break;
                                    case 2:
                                        // Level 2 is the cap. The progress text comes from
                                        // armor13, both figures are white, labels [5] to [7] are
                                        // blanked, [12] is the only status label shown, and the
                                        // buy collider is disabled with its sprite greyed, so the
                                        // dialog offers no purchase.
                                        UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = Localization.instance.Get("armor13");

                                        //Current
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "2";
                                        //Next
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "1";

                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;

                                        // Setting text to null blanks the labels. Only the capped
                                        // cases write [6] and [7] in this class.
                                        UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = null;
                                        UIManager.instance.armorUpgrades[6].GetComponent<UILabel>().text = null;
                                        UIManager.instance.armorUpgrades[7].GetComponent<UILabel>().text = null;

                                        UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                        UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = true;
                                        UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;

                                        // Only the cap case turns the collider off and greys the
                                        // sprite. The lower levels re-enable the collider but do
                                        // not reset the sprite's colour.
                                        UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = false;
                                        UIManager.instance.armorUpgrades[9].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;

                                        break;
                                }
                            }
                            else
                            {
                                // No saved level: same figures and the same 250 price as level 0.
                                UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";

                                //Current
                                UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "1";
                                UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;

                                //Next
                                UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "1(+1)";
                                UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;

                                UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = cCoinTotal + "/250";

                                if (PlayerPrefs.GetInt("CoinTotal") >= 250)
                                {
                                    UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;

                                    UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = true;
                                    UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
                                    UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                    UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
                                }
                                else
                                {
                                    UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;

                                    UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = true;
                                    UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                    UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                    UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
                                }
                            }

                            break;
                        case 1:
                            // Slot 1 figures are 3 and 2(+1) at level 0, 4(+1) and 2 at level 1,
                            // and 4 and 2 at the cap. Prices are 1500 and 3000. Worked example:
                            // with 2000 coins at level 1 the price reads 2000/3000 in red, [13]
                            // shows, and pressing buy goes to the store because 2000 is below
                            // 3000.
                            UIManager.instance.armorUpgrades[1].GetComponent<UILabel>().text = Localization.instance.Get("armor16");

                            if (PlayerPrefs.HasKey("Armor1Level_Sting"))
                            {
                                switch (PlayerPrefs.GetInt("Armor1Level_Sting"))
                                {
                                    case 0:
                                        UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";

                                        //Current
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "3";
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;

                                        //Next
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "2(+1)";
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;

                                        UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = cCoinTotal + "/1500";

                                        // 1500 coins is the threshold for the first slot 1
                                        // upgrade. At 1499 the label turns red and [13] shows.
                                        if (PlayerPrefs.GetInt("CoinTotal") >= 1500)
                                        {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;

                                            UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = true;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
                                        }
                                        else
                                        {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;

                                            UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = true;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
                                        }

                                        break;
                                    case 1:
                                        UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(2/3)";

                                        //Current
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "4(+1)";

                                        //Next
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "2";

                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.green;
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;

                                        UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = cCoinTotal + "/3000";

                                        // Second slot 1 upgrade: exactly 3000 coins or more is
                                        // enough.
                                        if (PlayerPrefs.GetInt("CoinTotal") >= 3000)
                                        {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;

                                            UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = true;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
                                        }
                                        else
                                        {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;

                                            UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = true;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
                                        }

                                        break;
                                    case 2:
                                        UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = Localization.instance.Get("armor13");

                                        //Current
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "4";
                                        //Next
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "2";

                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;

                                        UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = null;
                                        UIManager.instance.armorUpgrades[6].GetComponent<UILabel>().text = null;
                                        UIManager.instance.armorUpgrades[7].GetComponent<UILabel>().text = null;

                                        UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = false;
                                        UIManager.instance.armorUpgrades[9].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;

                                        UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                        UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = true;
                                        UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
                                        break;
                                }
                            }
                            else
                            {
                                // No saved slot 1 level: shows 3 and 2(+1) against 1500, the level
                                // 0 view.
                                UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";

                                //Current
                                UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "3";

                                //Next
                                UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "2(+1)";
                                UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;

                                UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;

                                UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = cCoinTotal + "/1500";

                                if (PlayerPrefs.GetInt("CoinTotal") >= 1500)
                                {
                                    UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;

                                    UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = true;
                                    UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
                                    UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                    UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
                                }
                                else
                                {
                                    UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;

                                    UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = true;
                                    UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                    UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                    UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
                                }
                            }

                            break;
                        case 2:
                            // Slot 2 figures are 5 and 3(+1), then 6(+1) and 3, then 6 and 3 at
                            // the cap. Prices are 5000 and 10000.
                            UIManager.instance.armorUpgrades[1].GetComponent<UILabel>().text = Localization.instance.Get("armor17");

                            if (PlayerPrefs.HasKey("Armor2Level_Sting"))
                            {
                                switch (PlayerPrefs.GetInt("Armor2Level_Sting"))
                                {
                                    case 0:
                                        UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";

                                        //Current
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "5";
                                        //Next
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "3(+1)";

                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;

                                        UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = cCoinTotal + "/5000";

                                        if (PlayerPrefs.GetInt("CoinTotal") >= 5000)
                                        {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;

                                            UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = true;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
                                        }
                                        else
                                        {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;

                                            UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = true;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
                                        }

                                        break;
                                    case 1:
                                        UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(2/3)";

                                        //Current
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "6(+1)";

                                        //Next
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "3";

                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.green;
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;

                                        UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = cCoinTotal + "/10000";

                                        // Worked example: with 12000 coins at slot 2 level 1 the
                                        // label reads 12000/10000 in green, [11] shows and the
                                        // purchase will go through.
                                        if (PlayerPrefs.GetInt("CoinTotal") >= 10000)
                                        {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;

                                            UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = true;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
                                        }
                                        else
                                        {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;

                                            UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = true;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
                                        }

                                        break;
                                    case 2:
                                        // At the cap, this slot writes a fixed progress text,
                                        // where slots 0 and 1 use the armor13 localization key.
                                        UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(3/3) Upgrade Complete";

                                        //Current
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "6";
                                        //Next
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "3";

                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;

                                        UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = null;
                                        UIManager.instance.armorUpgrades[6].GetComponent<UILabel>().text = null;
                                        UIManager.instance.armorUpgrades[7].GetComponent<UILabel>().text = null;

                                        UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = false;
                                        UIManager.instance.armorUpgrades[9].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;

                                        UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                        UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = true;
                                        UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
                                        break;
                                }
                            }
                            else
                            {
                                // No saved slot 2 level: shows 5 and 3(+1) against 5000.
                                UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";

                                //Current
                                UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "5";

                                //Next
                                UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "3(+1)";

                                UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
                                UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;

                                UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = cCoinTotal + "/5000";

                                if (PlayerPrefs.GetInt("CoinTotal") >= 5000)
                                {
                                    UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;

                                    UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = true;
                                    UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
                                    UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                    UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
                                }
                                else
                                {
                                    UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;

                                    UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = true;
                                    UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                    UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                    UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
                                }
                            }

                            break;
                    }
                }
                else if (GameManager.instance.activePlayer == "Lioness")
                {
                    // Lioness uses armorCountLioness and the Armor{n}Level_Lioness keys, with the
                    // same figures and prices as Sting, slot for slot.
                    switch (UIManager.instance.armorCountLioness)
                    {
                        case 0:
                            UIManager.instance.armorUpgrades[1].GetComponent<UILabel>().text = Localization.instance.Get("armor1");

                            if (PlayerPrefs.HasKey("Armor0Level_Lioness"))
                            {
                                switch (PlayerPrefs.GetInt("Armor0Level_Lioness"))
                                {
                                    case 0:
                                        // Lioness slot 0, level 0: same 1 and 1(+1) figures and
                                        // 250 price as Sting's slot 0.
                                        UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";

                                        //Current
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "1";
                                        //Next
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "1(+1)";

                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;

                                        UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = cCoinTotal + "/250";

                                        if (PlayerPrefs.GetInt("CoinTotal") >= 250)
                                        {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;

                                            UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = true;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
                                        }
                                        else
                                        {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;

                                            UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = true;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
                                        }

                                        break;
                                    case 1:
                                        UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(2/3)";

                                        //Current
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "2(+1)";

                                        //Next
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "1";

                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.green;
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;

                                        UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = cCoinTotal + "/500";

                                        if (PlayerPrefs.GetInt("CoinTotal") >= 500)
                                        {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;

                                            UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = true;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
                                        }
                                        else
                                        {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;

                                            UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = true;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
                                        }

                                        break;
                                    case 2:
                                        // At the cap, every Lioness slot writes the fixed progress
                                        // text.
                                        UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(3/3) Upgrade Complete";

                                        //Current
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "2";
                                        //Next
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "1";

                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;

                                        UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = null;
                                        UIManager.instance.armorUpgrades[6].GetComponent<UILabel>().text = null;
                                        UIManager.instance.armorUpgrades[7].GetComponent<UILabel>().text = null;

                                        UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = false;
                                        UIManager.instance.armorUpgrades[9].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;

                                        UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                        UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = true;
                                        UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
                                        break;
                                }
                            }
                            else
                            {
                                // No saved Lioness slot 0 level: level 0 figures against 250.
                                UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";

                                //Current
                                UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "1";
                                //Next
                                UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "1(+1)";

                                UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;
                                UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;

                                UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = cCoinTotal + "/250";

                                if (PlayerPrefs.GetInt("CoinTotal") >= 250)
                                {
                                    UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;

                                    UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = true;
                                    UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
                                    UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                    UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
                                }
                                else
                                {
                                    UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;

                                    UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = true;
                                    UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                    UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                    UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
                                }
                            }

                            break;
                        case 1:
                            // Lioness slot 1 is named by armor6 and priced 1500 and then 3000.
                            UIManager.instance.armorUpgrades[1].GetComponent<UILabel>().text = Localization.instance.Get("armor6");

                            if (PlayerPrefs.HasKey("Armor1Level_Lioness"))
                            {
                                switch (PlayerPrefs.GetInt("Armor1Level_Lioness"))
                                {
                                    case 0:
                                        UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";

                                        //Current
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "3";
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;

                                        //Next
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "2(+1)";
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;

                                        UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = cCoinTotal + "/1500";

                                        if (PlayerPrefs.GetInt("CoinTotal") >= 1500)
                                        {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;

                                            UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = true;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
                                        }
                                        else
                                        {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;

                                            UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = true;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
                                        }

                                        break;
                                    case 1:
                                        UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(2/3)";

                                        //Current
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "4(+1)";

                                        //Next
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "2";

                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.green;
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;

                                        UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = cCoinTotal + "/3000";

                                        if (PlayerPrefs.GetInt("CoinTotal") >= 3000)
                                        {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;

                                            UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = true;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
                                        }
                                        else
                                        {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;

                                            UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = true;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
                                        }

                                        break;
                                    case 2:
                                        UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(3/3) Upgrade Complete";

                                        //Current
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "4";
                                        //Next
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "2";

                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;

                                        UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = null;
                                        UIManager.instance.armorUpgrades[6].GetComponent<UILabel>().text = null;
                                        UIManager.instance.armorUpgrades[7].GetComponent<UILabel>().text = null;

                                        UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = false;
                                        UIManager.instance.armorUpgrades[9].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;

                                        UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                        UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = true;
                                        UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
                                        break;
                                }
                            }
                            else
                            {
                                // No saved Lioness slot 1 level: level 0 view against 1500.
                                UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";

                                //Current
                                UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "3";

                                //Next
                                UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "2(+1)";
                                UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;

                                UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;

                                UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = cCoinTotal + "/1500";

                                if (PlayerPrefs.GetInt("CoinTotal") >= 1500)
                                {
                                    UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;

                                    UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = true;
                                    UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
                                    UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                    UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
                                }
                                else
                                {
                                    UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;

                                    UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = true;
                                    UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                    UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                    UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
                                }
                            }

                            break;
                        case 2:
                            // Lioness slot 2 is named by armor7 and priced at 5000 for the first
                            // level and 10000 for the second.
                            UIManager.instance.armorUpgrades[1].GetComponent<UILabel>().text = Localization.instance.Get("armor7");

                            // For this slot the saved level selects case 1 or case 2. With no key,
                            // the else branch shows the level 0 figures and the 5000 price.
                            if (PlayerPrefs.HasKey("Armor2Level_Lioness"))
                            {
                                switch (PlayerPrefs.GetInt("Armor2Level_Lioness"))
                                {
                                    case 1:
                                        UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(2/3)";

                                        //Current
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "6(+1)";

                                        //Next
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "3";

                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.green;
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;

                                        UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = cCoinTotal + "/10000";

                                        if (PlayerPrefs.GetInt("CoinTotal") >= 10000)
                                        {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;

                                            UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = true;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
                                        }
                                        else
                                        {
                                            UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;

                                            UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = true;
                                            UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                            UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
                                        }

                                        break;
                                    case 2:
                                        UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(3/3) Upgrade Complete";

                                        //Current
                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "6";
                                        //Next
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "3";

                                        UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
                                        UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;

                                        UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = null;
                                        UIManager.instance.armorUpgrades[6].GetComponent<UILabel>().text = null;
                                        UIManager.instance.armorUpgrades[7].GetComponent<UILabel>().text = null;

                                        UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = false;
                                        UIManager.instance.armorUpgrades[9].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;

                                        UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                        UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = true;
                                        UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
                                        break;
                                }
                            }
                            else
                            {
                                // No saved Lioness slot 2 level: shows 5 and 3(+1) against 5000.
                                UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";

                                //Current
                                UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "5";
                                //Next
                                UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "3(+1)";

                                UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;
                                UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;

                                UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = cCoinTotal + "/5000";

                                if (PlayerPrefs.GetInt("CoinTotal") >= 5000)
                                {
                                    UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;

                                    UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = true;
                                    UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
                                    UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                    UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
                                }
                                else
                                {
                                    UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;

                                    UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = true;
                                    UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
                                    UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
                                    UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
                                }
                            }

                            break;
                    }
                }

                // The armor view camera object is switched off while the dialog is open.
                // Button_BackArmorUpgrade switches it back on.
                UIManager.instance.armorViewCam.SetActive(false);


                break;

            // Buys the next level of the armor in the current slot. coinsLeft is read once and
            // used both for the check and for the new total. The level is read with GetInt, so a
            // missing key counts as level 0. A level of 2 matches no case, and apart from the
            // colliders nothing changes.
            case "Button_UpgradeArmorYes":
                int coinsLeft = PlayerPrefs.GetInt("CoinTotal");

                // The armor buttons become usable again whatever the outcome, undoing the lock set
                // when the dialog opened.
                foreach (Collider col in UIManager.instance.armorButtonColliders)
                {
                    col.enabled = true;
                }

                // With activePlayer null or unknown, only the colliders are restored; no coins or
                // levels change.
                if (GameManager.instance.activePlayer == "Sting")
                {
                    switch (UIManager.instance.armorCountSting)
                    {
                        case 0:
                            switch (PlayerPrefs.GetInt("Armor0Level_Sting"))
                            {
                                case 0:
                                    // The check and its else-if are exact complements, so for
                                    // levels 0 and 1 one of the two always runs.
                                    if (coinsLeft >= 250)
                                    {
                                        // On success, armorCam's depth goes to 0, the level is
                                        // stored as 1, the upgrade particle is shown, and
                                        // UIManager's DeactivateParticleArmor is scheduled by name
                                        // one second of scaled time later. While paused at 0.0001,
                                        // that second would take about 10000 real seconds.
                                        UIManager.instance.armorCam.depth = 0f;

                                        PlayerPrefs.SetInt("Armor0Level_Sting", 1);

                                        UIManager.instance.armorParticle.SetActive(true);
                                        UIManager.instance.Invoke("DeactivateParticleArmor", 1f);

                                        // armorLabels[2] and [3] receive the new figures. Across
                                        // the table they are 1 and 1, 2 and 1, 3 and 2, 4 and 2, 5
                                        // and 3, and 6 and 3, from slot 0 level 1 through slot 2
                                        // level 2.
                                        UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "1";
                                        UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "1";

                                        // Stats change only when the upgraded slot is the one
                                        // worn, comparing CurrentArmor_Sting (0 when missing) with
                                        // armorCountSting. The rage multiplier then becomes 2, 3
                                        // or 4 for slot 0, 1 or 2, and Life_Sting becomes 1 to 6,
                                        // one step per level bought. Upgrading a slot that is not
                                        // worn stores its level and charges coins but leaves these
                                        // values alone.
                                        if (PlayerPrefs.GetInt("CurrentArmor_Sting") == UIManager.instance.armorCountSting)
                                        {
                                            RageManager.instance.rageMultiplier = 2;

                                            PlayerPrefs.SetInt("RageMultiplier_Sting", 2);

                                            PlayerPrefs.SetInt("Life_Sting", 1);
                                        }

                                        // The sound plays on success only; the store path below is
                                        // silent.
                                        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);

                                        // The new total is written first and CoinManager then
                                        // reads it back from PlayerPrefs, so the in-memory total
                                        // and the saved one end up equal. Example: 600 coins at
                                        // slot 0 level 0 leaves 350, and Armor0Level_Sting becomes
                                        // 1.
                                        PlayerPrefs.SetInt("CoinTotal", coinsLeft - 250);

                                        CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");

                                        // Only the coin label is refreshed, since an armor
                                        // purchase leaves the gem total unchanged. The dialog is
                                        // then hidden, but the armor view camera stays off.
                                        coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();

                                        UIManager.instance.armorUpgrades[0].SetActive(false);
                                    }
                                    else if (coinsLeft < 250)
                                    {
                                        // Not enough coins: the store opens on its first page,
                                        // with IAP_Manager's coin and gem labels refreshed from
                                        // PlayerPrefs, storeAssets[4]'s sprite greyed, and the
                                        // armor UI disabled. No level or coin total changes.
                                        UIManager.instance.EnableStoreUI();

                                        // menuLabels[0] shows coins and [1] shows gems. These are
                                        // the store's own labels, separate from the gems and coins
                                        // fields of this class.
                                        IAP_Manager.instance.menuLabels[0].text = PlayerPrefs.GetInt("CoinTotal").ToString();
                                        IAP_Manager.instance.menuLabels[1].text = PlayerPrefs.GetInt("GemTotal").ToString();

                                        UIManager.instance.storeAssets[0].gameObject.SetActive(true);
                                        UIManager.instance.storeAssets[1].gameObject.SetActive(false);
                                        UIManager.instance.storeAssets[2].gameObject.SetActive(false);


                                        Transform storeCam = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;

                                        if (UIManager.instance.is960x640 || UIManager.instance.is1024x768)
                                        {
                                            storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4809, storeCam.localPosition.z);
                                        }
                                        else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280)
                                        {
                                            storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4470, storeCam.localPosition.z);
                                        }

                                        UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;

                                        UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color32(128, 128, 128, 255);


                                        UIManager.instance.DisableArmorUI();
                                    }

                                    break;
                                case 1:
                                    // The second upgrade of slot 0 costs 500 and stores level 2.
                                    // The figures become 2 and 1, and when this slot is worn, rage
                                    // stays at 2 and Life_Sting becomes 2.
                                    if (coinsLeft >= 500)
                                    {
                                        UIManager.instance.armorCam.depth = 0f;

                                        PlayerPrefs.SetInt("Armor0Level_Sting", 2);

                                        UIManager.instance.armorParticle.SetActive(true);
                                        UIManager.instance.Invoke("DeactivateParticleArmor", 1f);

                                        UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "2";
                                        UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "1";

                                        if (PlayerPrefs.GetInt("CurrentArmor_Sting") == UIManager.instance.armorCountSting)
                                        {
                                            RageManager.instance.rageMultiplier = 2;

                                            PlayerPrefs.SetInt("RageMultiplier_Sting", 2);

                                            PlayerPrefs.SetInt("Life_Sting", 2);
                                        }

                                        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);

                                        PlayerPrefs.SetInt("CoinTotal", coinsLeft - 500);

                                        CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");

                                        coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();

                                        UIManager.instance.armorUpgrades[0].SetActive(false);
                                    }
                                    else if (coinsLeft < 500)
                                    {
                                        // Short of 500 coins: same store setup as the 250 case.
                                        UIManager.instance.EnableStoreUI();

                                        IAP_Manager.instance.menuLabels[0].text = PlayerPrefs.GetInt("CoinTotal").ToString();
                                        IAP_Manager.instance.menuLabels[1].text = PlayerPrefs.GetInt("GemTotal").ToString();

                                        UIManager.instance.storeAssets[0].gameObject.SetActive(true);
                                        UIManager.instance.storeAssets[1].gameObject.SetActive(false);
                                        UIManager.instance.storeAssets[2].gameObject.SetActive(false);


                                        Transform storeCam = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;

                                        if (UIManager.instance.is960x640 || UIManager.instance.is1024x768)
                                        {
                                            storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4809, storeCam.localPosition.z);
                                        }
                                        else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280)
                                        {
                                            storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4470, storeCam.localPosition.z);
                                        }

                                        UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;

                                        UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color32(128, 128, 128, 255);


                                        UIManager.instance.DisableArmorUI();
                                    }

                                    break;
                            }

                            break;
                        case 1:
                            switch (PlayerPrefs.GetInt("Armor1Level_Sting"))
                            {
                                case 0:
                                    // Slot 1 upgrades cost 1500 and then 3000. When this slot is
                                    // worn they set rage to 3 and Life_Sting to 3, then 4.
                                    if (coinsLeft >= 1500)
                                    {
                                        UIManager.instance.armorCam.depth = 0f;

                                        PlayerPrefs.SetInt("Armor1Level_Sting", 1);

                                        UIManager.instance.armorParticle.SetActive(true);
                                        UIManager.instance.Invoke("DeactivateParticleArmor", 1f);

                                        UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "3";
                                        UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "2";

                                        if (PlayerPrefs.GetInt("CurrentArmor_Sting") == UIManager.instance.armorCountSting)
                                        {
                                            RageManager.instance.rageMultiplier = 3;

                                            PlayerPrefs.SetInt("RageMultiplier_Sting", 3);

                                            PlayerPrefs.SetInt("Life_Sting", 3);
                                        }

                                        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);

                                        // Example: 1800 coins leaves 300, with Armor1Level_Sting
                                        // set to 1 and the figures 3 and 2.
                                        PlayerPrefs.SetInt("CoinTotal", coinsLeft - 1500);

                                        CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");

                                        coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();

                                        UIManager.instance.armorUpgrades[0].SetActive(false);
                                    }
                                    else if (coinsLeft < 1500)
                                    {
                                        UIManager.instance.EnableStoreUI();

                                        IAP_Manager.instance.menuLabels[0].text = PlayerPrefs.GetInt("CoinTotal").ToString();
                                        IAP_Manager.instance.menuLabels[1].text = PlayerPrefs.GetInt("GemTotal").ToString();

                                        UIManager.instance.storeAssets[0].gameObject.SetActive(true);
                                        UIManager.instance.storeAssets[1].gameObject.SetActive(false);
                                        UIManager.instance.storeAssets[2].gameObject.SetActive(false);


                                        Transform storeCam = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;

                                        if (UIManager.instance.is960x640 || UIManager.instance.is1024x768)
                                        {
                                            storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4809, storeCam.localPosition.z);
                                        }
                                        else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280)
                                        {
                                            storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4470, storeCam.localPosition.z);
                                        }

                                        UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;

                                        UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color32(128, 128, 128, 255);


                                        UIManager.instance.DisableArmorUI();
                                    }

                                    break;
                                case 1:
                                    // Second slot 1 upgrade: 3000 coins for level 2, with the
                                    // figures 4 and 2.
                                    if (coinsLeft >= 3000)
                                    {
                                        UIManager.instance.armorCam.depth = 0f;

                                        PlayerPrefs.SetInt("Armor1Level_Sting", 2);

                                        UIManager.instance.armorParticle.SetActive(true);
                                        UIManager.instance.Invoke("DeactivateParticleArmor", 1f);

                                        UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "4";
                                        UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "2";

                                        if (PlayerPrefs.GetInt("CurrentArmor_Sting") == UIManager.instance.armorCountSting)
                                        {
                                            RageManager.instance.rageMultiplier = 3;

                                            PlayerPrefs.SetInt("RageMultiplier_Sting", 3);

                                            PlayerPrefs.SetInt("Life_Sting", 4);
                                        }

                                        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);

                                        PlayerPrefs.SetInt("CoinTotal", coinsLeft - 3000);

                                        CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");

                                        coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();

                                        UIManager.instance.armorUpgrades[0].SetActive(false);
                                    }
                                    else if (coinsLeft < 3000)
                                    {
                                        UIManager.instance.EnableStoreUI();

                                        IAP_Manager.instance.menuLabels[0].text = PlayerPrefs.GetInt("CoinTotal").ToString();
                                        IAP_Manager.instance.menuLabels[1].text = PlayerPrefs.GetInt("GemTotal").ToString();

                                        UIManager.instance.storeAssets[0].gameObject.SetActive(true);
                                        UIManager.instance.storeAssets[1].gameObject.SetActive(false);
                                        UIManager.instance.storeAssets[2].gameObject.SetActive(false);


                                        Transform storeCam = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;

                                        if (UIManager.instance.is960x640 || UIManager.instance.is1024x768)
                                        {
                                            storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4809, storeCam.localPosition.z);
                                        }
                                        else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280)
                                        {
                                            storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4470, storeCam.localPosition.z);
                                        }

                                        UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;

                                        UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color32(128, 128, 128, 255);


                                        UIManager.instance.DisableArmorUI();
                                    }

                                    break;
                            }

                            break;
                        case 2:
                            switch (PlayerPrefs.GetInt("Armor2Level_Sting"))
                            {
                                case 0:
                                    // Slot 2 upgrades cost 5000 and then 10000. When this slot is
                                    // worn they set rage to 4 and Life_Sting to 5, then 6.
                                    // Example: 12000 coins at level 1 leaves 2000.
                                    if (coinsLeft >= 5000)
                                    {
                                        UIManager.instance.armorCam.depth = 0f;

                                        PlayerPrefs.SetInt("Armor2Level_Sting", 1);

                                        UIManager.instance.armorParticle.SetActive(true);
                                        UIManager.instance.Invoke("DeactivateParticleArmor", 1f);

                                        UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "5";
                                        UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "3";

                                        if (PlayerPrefs.GetInt("CurrentArmor_Sting") == UIManager.instance.armorCountSting)
                                        {
                                            RageManager.instance.rageMultiplier = 4;

                                            PlayerPrefs.SetInt("RageMultiplier_Sting", 4);

                                            PlayerPrefs.SetInt("Life_Sting", 5);
                                        }

                                        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);

                                        PlayerPrefs.SetInt("CoinTotal", coinsLeft - 5000);

                                        CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");

                                        coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();

                                        UIManager.instance.armorUpgrades[0].SetActive(false);
                                    }
                                    else if (coinsLeft < 5000)
                                    {
                                        UIManager.instance.EnableStoreUI();

                                        IAP_Manager.instance.menuLabels[0].text = PlayerPrefs.GetInt("CoinTotal").ToString();
                                        IAP_Manager.instance.menuLabels[1].text = PlayerPrefs.GetInt("GemTotal").ToString();

                                        UIManager.instance.storeAssets[0].gameObject.SetActive(true);
                                        UIManager.instance.storeAssets[1].gameObject.SetActive(false);
                                        UIManager.instance.storeAssets[2].gameObject.SetActive(false);


                                        Transform storeCam = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;

                                        if (UIManager.instance.is960x640 || UIManager.instance.is1024x768)
                                        {
                                            storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4809, storeCam.localPosition.z);
                                        }
                                        else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280)
                                        {
                                            storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4470, storeCam.localPosition.z);
                                        }

                                        UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;

                                        UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color32(128, 128, 128, 255);


                                        UIManager.instance.DisableArmorUI();
                                    }

                                    break;
                                case 1:
                                    if (coinsLeft >= 10000)
                                    {
                                        UIManager.instance.armorCam.depth = 0f;

                                        PlayerPrefs.SetInt("Armor2Level_Sting", 2);

                                        UIManager.instance.armorParticle.SetActive(true);
                                        UIManager.instance.Invoke("DeactivateParticleArmor", 1f);

                                        UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "6";
                                        UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "3";

                                        if (PlayerPrefs.GetInt("CurrentArmor_Sting") == UIManager.instance.armorCountSting)
                                        {
                                            RageManager.instance.rageMultiplier = 4;

                                            PlayerPrefs.SetInt("RageMultiplier_Sting", 4);

                                            PlayerPrefs.SetInt("Life_Sting", 6);
                                        }

                                        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);

                                        // 10000 is the largest deduction in the table and leads to
                                        // the cap, so the next dialog for this slot shows the
                                        // capped view.
                                        PlayerPrefs.SetInt("CoinTotal", coinsLeft - 10000);

                                        CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");

                                        coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();

                                        UIManager.instance.armorUpgrades[0].SetActive(false);
                                    }
                                    else if (coinsLeft < 10000)
                                    {
                                        UIManager.instance.EnableStoreUI();

                                        IAP_Manager.instance.menuLabels[0].text = PlayerPrefs.GetInt("CoinTotal").ToString();
                                        IAP_Manager.instance.menuLabels[1].text = PlayerPrefs.GetInt("GemTotal").ToString();

                                        UIManager.instance.storeAssets[0].gameObject.SetActive(true);
                                        UIManager.instance.storeAssets[1].gameObject.SetActive(false);
                                        UIManager.instance.storeAssets[2].gameObject.SetActive(false);


                                        Transform storeCam = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;

                                        if (UIManager.instance.is960x640 || UIManager.instance.is1024x768)
                                        {
                                            storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4809, storeCam.localPosition.z);
                                        }
                                        else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280)
                                        {
                                            storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4470, storeCam.localPosition.z);
                                        }

                                        UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;

                                        UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color32(128, 128, 128, 255);


                                        UIManager.instance.DisableArmorUI();
                                    }

                                    break;
                            }

                            break;
                    }
                }
                else if (GameManager.instance.activePlayer == "Lioness")
                {
                    // Lioness purchases mirror Sting's prices, labels, rage multipliers and lives.
                    // They write the _Lioness keys and compare CurrentArmor_Lioness with
                    // armorCountLioness.
                    switch (UIManager.instance.armorCountLioness)
                    {
                        case 0:
                            switch (PlayerPrefs.GetInt("Armor0Level_Lioness"))
                            {
                                case 0:
                                    if (coinsLeft >= 250)
                                    {
                                        UIManager.instance.armorCam.depth = 0f;

                                        PlayerPrefs.SetInt("Armor0Level_Lioness", 1);

                                        UIManager.instance.armorParticle.SetActive(true);
                                        UIManager.instance.Invoke("DeactivateParticleArmor", 1f);

                                        UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "1";
                                        UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "1";

                                        // The worn check uses Lioness's own saved choice, so
                                        // upgrading Lioness armor never changes Sting's rage or
                                        // life values.
                                        if (PlayerPrefs.GetInt("CurrentArmor_Lioness") == UIManager.instance.armorCountLioness)
                                        {
                                            RageManager.instance.rageMultiplier = 2;

                                            PlayerPrefs.SetInt("RageMultiplier_Lioness", 2);

                                            PlayerPrefs.SetInt("Life_Lioness", 1);
                                        }

                                        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);

                                        PlayerPrefs.SetInt("CoinTotal", coinsLeft - 250);

                                        CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");

                                        coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();


                                        UIManager.instance.armorUpgrades[0].SetActive(false);
                                    }
                                    else if (coinsLeft < 250)
                                    {
                                        UIManager.instance.EnableStoreUI();

                                        IAP_Manager.instance.menuLabels[0].text = PlayerPrefs.GetInt("CoinTotal").ToString();
                                        IAP_Manager.instance.menuLabels[1].text = PlayerPrefs.GetInt("GemTotal").ToString();

                                        UIManager.instance.storeAssets[0].gameObject.SetActive(true);
                                        UIManager.instance.storeAssets[1].gameObject.SetActive(false);
                                        UIManager.instance.storeAssets[2].gameObject.SetActive(false);


                                        Transform storeCam = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;

                                        if (UIManager.instance.is960x640 || UIManager.instance.is1024x768)
                                        {
                                            storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4809, storeCam.localPosition.z);
                                        }
                                        else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280)
                                        {
                                            storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4470, storeCam.localPosition.z);
                                        }

                                        UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;

                                        UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color32(128, 128, 128, 255);


                                        UIManager.instance.DisableArmorUI();
                                    }

                                    break;
                                case 1:
                                    // Second Lioness slot 0 upgrade: 500 coins, and Life_Lioness
                                    // becomes 2 if this slot is worn.
                                    if (coinsLeft >= 500)
                                    {
                                        UIManager.instance.armorCam.depth = 0f;

                                        PlayerPrefs.SetInt("Armor0Level_Lioness", 2);

                                        UIManager.instance.armorParticle.SetActive(true);
                                        UIManager.instance.Invoke("DeactivateParticleArmor", 1f);

                                        UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "2";
                                        UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "1";

                                        if (PlayerPrefs.GetInt("CurrentArmor_Lioness") == UIManager.instance.armorCountLioness)
                                        {
                                            RageManager.instance.rageMultiplier = 2;

                                            PlayerPrefs.SetInt("RageMultiplier_Lioness", 2);

                                            PlayerPrefs.SetInt("Life_Lioness", 2);
                                        }

                                        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);

                                        PlayerPrefs.SetInt("CoinTotal", coinsLeft - 500);

                                        CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");

                                        coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();

                                        UIManager.instance.armorUpgrades[0].SetActive(false);
                                    }
                                    else if (coinsLeft < 500)
                                    {
                                        UIManager.instance.EnableStoreUI();

                                        IAP_Manager.instance.menuLabels[0].text = PlayerPrefs.GetInt("CoinTotal").ToString();
                                        IAP_Manager.instance.menuLabels[1].text = PlayerPrefs.GetInt("GemTotal").ToString();

                                        UIManager.instance.storeAssets[0].gameObject.SetActive(true);
                                        UIManager.instance.storeAssets[1].gameObject.SetActive(false);
                                        UIManager.instance.storeAssets[2].gameObject.SetActive(false);


                                        Transform storeCam = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;

                                        if (UIManager.instance.is960x640 || UIManager.instance.is1024x768)
                                        {
                                            storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4809, storeCam.localPosition.z);
                                        }
                                        else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280)
                                        {
                                            storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4470, storeCam.localPosition.z);
                                        }

                                        UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;

                                        UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color32(128, 128, 128, 255);


                                        UIManager.instance.DisableArmorUI();
                                    }

                                    break;
                            }

                            break;
                        case 1:
                            switch (PlayerPrefs.GetInt("Armor1Level_Lioness"))
                            {
                                case 0:
                                    // Lioness slot 1: 1500 coins, rage 3 and Life_Lioness 3 when
                                    // this slot is worn.
                                    if (coinsLeft >= 1500)
                                    {
                                        UIManager.instance.armorCam.depth = 0f;

                                        PlayerPrefs.SetInt("Armor1Level_Lioness", 1);

                                        UIManager.instance.armorParticle.SetActive(true);
                                        UIManager.instance.Invoke("DeactivateParticleArmor", 1f);

                                        UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "3";
                                        UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "2";

                                        if (PlayerPrefs.GetInt("CurrentArmor_Lioness") == UIManager.instance.armorCountLioness)
                                        {
                                            RageManager.instance.rageMultiplier = 3;

                                            PlayerPrefs.SetInt("RageMultiplier_Lioness", 3);

                                            PlayerPrefs.SetInt("Life_Lioness", 3);
                                        }

                                        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);

                                        PlayerPrefs.SetInt("CoinTotal", coinsLeft - 1500);

                                        CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");

                                        coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();

                                        UIManager.instance.armorUpgrades[0].SetActive(false);
                                    }
                                    else if (coinsLeft < 1500)
                                    {
                                        UIManager.instance.EnableStoreUI();

                                        IAP_Manager.instance.menuLabels[0].text = PlayerPrefs.GetInt("CoinTotal").ToString();
                                        IAP_Manager.instance.menuLabels[1].text = PlayerPrefs.GetInt("GemTotal").ToString();

                                        UIManager.instance.storeAssets[0].gameObject.SetActive(true);
                                        UIManager.instance.storeAssets[1].gameObject.SetActive(false);
                                        UIManager.instance.storeAssets[2].gameObject.SetActive(false);


                                        Transform storeCam = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;

                                        if (UIManager.instance.is960x640 || UIManager.instance.is1024x768)
                                        {
                                            storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4809, storeCam.localPosition.z);
                                        }
                                        else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280)
                                        {
                                            storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4470, storeCam.localPosition.z);
                                        }

                                        UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;

                                        UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color32(128, 128, 128, 255);


                                        UIManager.instance.DisableArmorUI();
                                    }

                                    break;
                                case 1:
                                    // Lioness slot 1, second upgrade: 3000 coins and Life_Lioness
                                    // 4.
                                    if (coinsLeft >= 3000)
                                    {
                                        UIManager.instance.armorCam.depth = 0f;

                                        PlayerPrefs.SetInt("Armor1Level_Lioness", 2);

                                        UIManager.instance.armorParticle.SetActive(true);
                                        UIManager.instance.Invoke("DeactivateParticleArmor", 1f);

                                        UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "4";
                                        UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "2";

                                        if (PlayerPrefs.GetInt("CurrentArmor_Lioness") == UIManager.instance.armorCountLioness)
                                        {
                                            RageManager.instance.rageMultiplier = 3;

                                            PlayerPrefs.SetInt("RageMultiplier_Lioness", 3);

                                            PlayerPrefs.SetInt("Life_Lioness", 4);
                                        }

                                        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);

                                        PlayerPrefs.SetInt("CoinTotal", coinsLeft - 3000);

                                        CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");

                                        coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();

                                        UIManager.instance.armorUpgrades[0].SetActive(false);
                                    }
                                    else if (coinsLeft < 3000)
                                    {
                                        UIManager.instance.EnableStoreUI();

                                        IAP_Manager.instance.menuLabels[0].text = PlayerPrefs.GetInt("CoinTotal").ToString();
                                        IAP_Manager.instance.menuLabels[1].text = PlayerPrefs.GetInt("GemTotal").ToString();

                                        UIManager.instance.storeAssets[0].gameObject.SetActive(true);
                                        UIManager.instance.storeAssets[1].gameObject.SetActive(false);
                                        UIManager.instance.storeAssets[2].gameObject.SetActive(false);


                                        Transform storeCam = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;

                                        if (UIManager.instance.is960x640 || UIManager.instance.is1024x768)
                                        {
                                            storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4809, storeCam.localPosition.z);
                                        }
                                        else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280)
                                        {
                                            storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4470, storeCam.localPosition.z);
                                        }

                                        UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;

                                        UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color32(128, 128, 128, 255);


                                        UIManager.instance.DisableArmorUI();
                                    }

                                    break;
                            }

                            break;
                        case 2:
                            switch (PlayerPrefs.GetInt("Armor2Level_Lioness"))
                            {
                                case 0:
                                    // Lioness slot 2: 5000 coins, rage 4 and Life_Lioness 5 when
                                    // this slot is worn.
                                    if (coinsLeft >= 5000)
                                    {
                                        UIManager.instance.armorCam.depth = 0f;

                                        PlayerPrefs.SetInt("Armor2Level_Lioness", 1);

                                        UIManager.instance.armorParticle.SetActive(true);
                                        UIManager.instance.Invoke("DeactivateParticleArmor", 1f);

                                        UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "5";
                                        UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "3";

                                        if (PlayerPrefs.GetInt("CurrentArmor_Lioness") == UIManager.instance.armorCountLioness)
                                        {
                                            RageManager.instance.rageMultiplier = 4;

                                            PlayerPrefs.SetInt("RageMultiplier_Lioness", 4);

                                            PlayerPrefs.SetInt("Life_Lioness", 5);
                                        }

                                        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);

                                        PlayerPrefs.SetInt("CoinTotal", coinsLeft - 5000);

                                        CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");

                                        coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();

                                        UIManager.instance.armorUpgrades[0].SetActive(false);
                                    }
                                    else if (coinsLeft < 5000)
                                    {
                                        UIManager.instance.EnableStoreUI();

                                        IAP_Manager.instance.menuLabels[0].text = PlayerPrefs.GetInt("CoinTotal").ToString();
                                        IAP_Manager.instance.menuLabels[1].text = PlayerPrefs.GetInt("GemTotal").ToString();

                                        UIManager.instance.storeAssets[0].gameObject.SetActive(true);
                                        UIManager.instance.storeAssets[1].gameObject.SetActive(false);
                                        UIManager.instance.storeAssets[2].gameObject.SetActive(false);


                                        Transform storeCam = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;

                                        if (UIManager.instance.is960x640 || UIManager.instance.is1024x768)
                                        {
                                            storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4809, storeCam.localPosition.z);
                                        }
                                        else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280)
                                        {
                                            storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4470, storeCam.localPosition.z);
                                        }

                                        UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;

                                        UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color32(128, 128, 128, 255);


                                        UIManager.instance.DisableArmorUI();
                                    }

                                    break;
                                case 1:
                                    // Lioness slot 2, last upgrade: 10000 coins and Life_Lioness
                                    // 6.
                                    if (coinsLeft >= 10000)
                                    {
                                        UIManager.instance.armorCam.depth = 0f;

                                        PlayerPrefs.SetInt("Armor2Level_Lioness", 2);

                                        UIManager.instance.armorParticle.SetActive(true);
                                        UIManager.instance.Invoke("DeactivateParticleArmor", 1f);

                                        UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "6";
                                        UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "3";

                                        if (PlayerPrefs.GetInt("CurrentArmor_Lioness") == UIManager.instance.armorCountLioness)
                                        {
                                            RageManager.instance.rageMultiplier = 4;

                                            PlayerPrefs.SetInt("RageMultiplier_Lioness", 4);

                                            PlayerPrefs.SetInt("Life_Lioness", 6);
                                        }

                                        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);

                                        PlayerPrefs.SetInt("CoinTotal", coinsLeft - 10000);

                                        CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");

                                        coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();

                                        UIManager.instance.armorUpgrades[0].SetActive(false);
                                    }
                                    else if (coinsLeft < 10000)
                                    {
                                        UIManager.instance.EnableStoreUI();

                                        IAP_Manager.instance.menuLabels[0].text = PlayerPrefs.GetInt("CoinTotal").ToString();
                                        IAP_Manager.instance.menuLabels[1].text = PlayerPrefs.GetInt("GemTotal").ToString();

                                        UIManager.instance.storeAssets[0].gameObject.SetActive(true);
                                        UIManager.instance.storeAssets[1].gameObject.SetActive(false);
                                        UIManager.instance.storeAssets[2].gameObject.SetActive(false);


                                        Transform storeCam = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;

                                        if (UIManager.instance.is960x640 || UIManager.instance.is1024x768)
                                        {
                                            storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4809, storeCam.localPosition.z);
                                        }
                                        else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280)
                                        {
                                            storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4470, storeCam.localPosition.z);
                                        }

                                        UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;

                                        UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color32(128, 128, 128, 255);


                                        UIManager.instance.DisableArmorUI();
                                    }

                                    break;
                            }

                            break;
                    }
                }

                break;

            // Cancels the upgrade dialog: colliders back on, the armor view camera shown again,
            // the dialog hidden. Nothing is bought and no prefs change.
            case "Button_BackArmorUpgrade":
                foreach (Collider col in UIManager.instance.armorButtonColliders)
                {
                    col.enabled = true;
                }

                UIManager.instance.armorViewCam.SetActive(true);

                UIManager.instance.armorUpgrades[0].SetActive(false);

                break;




            case "Button_Tournaments":


                break;



            // Declines the pending ability. abilityCam's depth goes back to 1, the ability button
            // colliders are re-enabled, the abilityViewCam's parent object is shown, and the
            // confirm panel is hidden. RageAbility keeps its previous value.
            case "Button_NoAbility":
                UIManager.instance.abilityCam.depth = 1f;

                foreach (Collider col in UIManager.instance.abilityButtonColliders)
                {
                    col.enabled = true;
                }

                UIManager.instance.abilityViewCam.transform.parent.gameObject.SetActive(true);

                UIManager.instance.abilitySetPanel.SetActive(false);

                break;

            // Accepts UIManager.newAbility as the rage ability, both in RageManager and under
            // RageAbility in PlayerPrefs. The switch maps the name to an index into the ability
            // labels and particles: Protection 0, FrenziedBlade 1, KingOfThieves 2, SwiftRunner 3,
            // FavorOfGods 4 and Faedora 5. A name outside this list is still saved, but no label
            // or particle changes.
            case "Button_YesAbility":
                RageManager.instance.rageAbility = UIManager.instance.newAbility;

                PlayerPrefs.SetString("RageAbility", UIManager.instance.newAbility);

                // DeactivateParticleAbilities is scheduled before the particle is switched on in
                // the switch. Invoke only runs it a second of scaled time later, so the order
                // within this click does not matter.
                UIManager.instance.Invoke("DeactivateParticleAbilities", 1f);

                switch (UIManager.instance.newAbility)
                {
                    case "Protection":

                        // The chosen label gets the ability13 text. Any other label that shows the
                        // same text is then changed to ability14, so at most one label shows
                        // ability13 afterwards. The match compares the texts as currently
                        // localized.
                        UIManager.instance.ability[0].text = Localization.instance.Get("ability13");

                        // The particle index always equals the label index, so abilityParticles
                        // and ability must be ordered the same way in the scene.
                        UIManager.instance.abilityParticles[0].SetActive(true);

                        foreach (UILabel label in UIManager.instance.ability)
                        {
                            if (label != UIManager.instance.ability[0] && label.text == Localization.instance.Get("ability13"))
                            {
                                label.text = Localization.instance.Get("ability14");
                            }
                        }

                        break;

                    case "FrenziedBlade":

                        // FrenziedBlade uses label and particle 1; the rest of the steps are the
                        // same as for Protection.
                        UIManager.instance.ability[1].text = Localization.instance.Get("ability13");

                        UIManager.instance.abilityParticles[1].SetActive(true);

                        foreach (UILabel label in UIManager.instance.ability)
                        {
                            if (label != UIManager.instance.ability[1] && label.text == Localization.instance.Get("ability13"))
                            {
                                label.text = Localization.instance.Get("ability14");
                            }
                        }

                        break;

                    case "KingOfThieves":

                        UIManager.instance.ability[2].text = Localization.instance.Get("ability13");

                        UIManager.instance.abilityParticles[2].SetActive(true);

                        foreach (UILabel label in UIManager.instance.ability)
                        {
                            if (label != UIManager.instance.ability[2] && label.text == Localization.instance.Get("ability13"))
                            {
                                label.text = Localization.instance.Get("ability14");
                            }
                        }

                        break;

                    case "SwiftRunner":

                        UIManager.instance.ability[3].text = Localization.instance.Get("ability13");

                        UIManager.instance.abilityParticles[3].SetActive(true);

                        foreach (UILabel label in UIManager.instance.ability)
                        {
                            if (label != UIManager.instance.ability[3] && label.text == Localization.instance.Get("ability13"))
                            {
                                label.text = Localization.instance.Get("ability14");
                            }
                        }

                        break;

                    case "FavorOfGods":

                        UIManager.instance.ability[4].text = Localization.instance.Get("ability13");

                        UIManager.instance.abilityParticles[4].SetActive(true);

                        foreach (UILabel label in UIManager.instance.ability)
                        {
                            if (label != UIManager.instance.ability[4] && label.text == Localization.instance.Get("ability13"))
                            {
                                label.text = Localization.instance.Get("ability14");
                            }
                        }

                        break;

                    case "Faedora":

                        // Faedora uses index 5, the last entry the switch touches in both arrays.
                        UIManager.instance.ability[5].text = Localization.instance.Get("ability13");

                        UIManager.instance.abilityParticles[5].SetActive(true);

                        foreach (UILabel label in UIManager.instance.ability)
                        {
                            if (label != UIManager.instance.ability[5] && label.text == Localization.instance.Get("ability13"))
                            {
                                label.text = Localization.instance.Get("ability14");
                            }
                        }

                        break;
                }

                // After any choice the sound plays and the screen is restored with the same four
                // steps as Button_NoAbility.
                AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);

                UIManager.instance.abilityCam.depth = 1f;

                foreach (Collider col in UIManager.instance.abilityButtonColliders)
                {
                    col.enabled = true;
                }

                UIManager.instance.abilityViewCam.transform.parent.gameObject.SetActive(true);

                UIManager.instance.abilitySetPanel.SetActive(false);


                break;

            // Starts a new run through GameManager.ResetGame. From the menu, the menu UI is also
            // switched off afterwards.
            case "Button_RunAgain":
                GameManager.instance.ResetGame();

                break;

            case "Button_PlayGameFromMenu":
                GameManager.instance.ResetGame();

                UIManager.instance.DisableMenuUI();

                break;

            // Skips the save offer. It starts the same two coroutines as Button_NoGems, in the
            // opposite order, and does not clear canGetGem.
            case "Button_SkipSaveMe":
                AudioMusic.instance.StartCoroutine("FadeMusic");

                GameManager.instance.StartCoroutine("ShowGameOverUI");

                break;





            case "Button_GCAchievements":

                break;

            case "Button_GCLeaderboards":

                break;




            // Starts UIManager's ShowFirstAttackTutorial coroutine by name, so the method must
            // keep that exact name.
            case "Button_AttackTutorial":
                UIManager.instance.StartCoroutine("ShowFirstAttackTutorial");



                break;





            // Passes a fixed external store URI to Application.OpenURL. Button_MoreGames does the
            // same with a different URI.
            case "Button_RateGame":
                Application.OpenURL("market://details?id=com.peldator.endlessrun2");

                break;

            case "Button_MoreGames":
                Application.OpenURL("market://details?id=com.endlessrun.freegame");

                break;




            // Shows the language picker. Cancel only calls EnableMainUI; there is no matching
            // disable call in this handler.
            case "Button_SetLocalization":
                UIManager.instance.EnableLocalizationUI();

                break;

            case "Button_CancelLocalization":
                UIManager.instance.EnableMainUI();

                break;


            // Each language button follows the same four steps. It sets
            // Localization.currentLanguage and saves the same string under Language. It then
            // either updates the flag sprite (build index 1) or starts IntroManager's
            // CloseLanguage coroutine (any other scene). Finally it starts LoadFont with the saved
            // string. The string is passed through unchanged, so it must match what Localization
            // expects, for example HongKong with no space.
            case "Button_ChinaS":
                Localization.instance.currentLanguage = "Chinese";

                PlayerPrefs.SetString("Language", "Chinese");

                // Build index 1 is the scene where languageIcon is updated in place. In any other
                // scene IntroManager.instance is used instead, so that singleton must exist there.
                if (SceneManager.GetActiveScene().buildIndex == 1)
                {
                    Localization.instance.languageIcon.spriteName = "china_square_icon_64";
                }
                else
                {
                    IntroManager.instance.StartCoroutine("CloseLanguage");
                }

                // LoadFont receives the value just written to PlayerPrefs, which is the same as
                // the currentLanguage set above.
                Localization.instance.StartCoroutine("LoadFont", PlayerPrefs.GetString("Language"));

                break;

            // The two Traditional Chinese variants are separate keys, HongKong and Taiwan, each
            // with its own flag sprite, and both are separate from Chinese.
            case "Button_ChinaT_HongKong":
                Localization.instance.currentLanguage = "HongKong";

                PlayerPrefs.SetString("Language", "HongKong");

                if (SceneManager.GetActiveScene().buildIndex == 1)
                {
                    Localization.instance.languageIcon.spriteName = "hong_kong_square_icon_64";
                }
                else
                {
                    IntroManager.instance.StartCoroutine("CloseLanguage");
                }

                Localization.instance.StartCoroutine("LoadFont", PlayerPrefs.GetString("Language"));

                break;

            case "Button_ChinaT_Taiwan":
                Localization.instance.currentLanguage = "Taiwan";

                PlayerPrefs.SetString("Language", "Taiwan");

                if (SceneManager.GetActiveScene().buildIndex == 1)
                {
                    Localization.instance.languageIcon.spriteName = "republic_of_china_square_icon_64";
                }
                else
                {
                    IntroManager.instance.StartCoroutine("CloseLanguage");
                }

                Localization.instance.StartCoroutine("LoadFont", PlayerPrefs.GetString("Language"));

                break;

            case "Button_Japan":
                Localization.instance.currentLanguage = "Japanese";

                PlayerPrefs.SetString("Language", "Japanese");

                if (SceneManager.GetActiveScene().buildIndex == 1)
                {
                    Localization.instance.languageIcon.spriteName = "japan_square_icon_64";
                }
                else
                {
                    IntroManager.instance.StartCoroutine("CloseLanguage");
                }

                Localization.instance.StartCoroutine("LoadFont", PlayerPrefs.GetString("Language"));

                break;

            // Mexico and Spanish are different keys with their own icons and font loads.
            case "Button_Mexico":
                Localization.instance.currentLanguage = "Mexico";

                PlayerPrefs.SetString("Language", "Mexico");

                if (SceneManager.GetActiveScene().buildIndex == 1)
                {
                    Localization.instance.languageIcon.spriteName = "mexico_square_icon_64";
                }
                else
                {
                    IntroManager.instance.StartCoroutine("CloseLanguage");
                }

                Localization.instance.StartCoroutine("LoadFont", PlayerPrefs.GetString("Language"));

                break;

            case "Button_Spain":
                Localization.instance.currentLanguage = "Spanish";

                PlayerPrefs.SetString("Language", "Spanish");

                if (SceneManager.GetActiveScene().buildIndex == 1)
                {
                    Localization.instance.languageIcon.spriteName = "spain_square_icon_64";
                }
                else
                {
                    IntroManager.instance.StartCoroutine("CloseLanguage");
                }

                Localization.instance.StartCoroutine("LoadFont", PlayerPrefs.GetString("Language"));

                break;

            // The button with the flag of the United States stores English as its key, not a
            // country name.
            case "Button_USA":
                Localization.instance.currentLanguage = "English";

                PlayerPrefs.SetString("Language", "English");

                if (SceneManager.GetActiveScene().buildIndex == 1)
                {
                    Localization.instance.languageIcon.spriteName = "united_states_of_america_square_icon_64";
                }
                else
                {
                    IntroManager.instance.StartCoroutine("CloseLanguage");
                }

                Localization.instance.StartCoroutine("LoadFont", PlayerPrefs.GetString("Language"));

                break;

            // French, German and Italian follow the same steps with their own flag sprites.
            case "Button_France":
                Localization.instance.currentLanguage = "French";

                PlayerPrefs.SetString("Language", "French");

                if (SceneManager.GetActiveScene().buildIndex == 1)
                {
                    Localization.instance.languageIcon.spriteName = "france_square_icon_64";
                }
                else
                {
                    IntroManager.instance.StartCoroutine("CloseLanguage");
                }

                Localization.instance.StartCoroutine("LoadFont", PlayerPrefs.GetString("Language"));

                break;

            case "Button_Germany":
                Localization.instance.currentLanguage = "German";

                PlayerPrefs.SetString("Language", "German");

                if (SceneManager.GetActiveScene().buildIndex == 1)
                {
                    Localization.instance.languageIcon.spriteName = "germany_square_icon_64";
                }
                else
                {
                    IntroManager.instance.StartCoroutine("CloseLanguage");
                }

                Localization.instance.StartCoroutine("LoadFont", PlayerPrefs.GetString("Language"));

                break;

            case "Button_Italy":
                Localization.instance.currentLanguage = "Italian";

                PlayerPrefs.SetString("Language", "Italian");

                if (SceneManager.GetActiveScene().buildIndex == 1)
                {
                    Localization.instance.languageIcon.spriteName = "italy_square_icon_64";
                }
                else
                {
                    IntroManager.instance.StartCoroutine("CloseLanguage");
                }

                Localization.instance.StartCoroutine("LoadFont", PlayerPrefs.GetString("Language"));

                break;
        }
    }

    /// <summary>
    /// Refreshes the two totals from PlayerPrefs. Either label may be unassigned and is then
    /// skipped. Missing keys show as 0.
    /// </summary>
    void UpdateCollectibles()
    {
        if (gems != null)
        {
            gems.text = PlayerPrefs.GetInt("GemTotal").ToString();
        }

        if (coins != null)
        {
            coins.text = PlayerPrefs.GetInt("CoinTotal").ToString();
        }
    }

    /// <summary>
    /// Animates the carousel swap towards the right over about one second of scaled time. The
    /// centred icon moves to the right slot and the other icon comes in from the left slot to the
    /// middle. It branches on every frame on activePlayer and positionInt, which the arrow handler
    /// has already flipped.
    /// </summary>
    IEnumerator MoveCharacterRight()
    {
        // The slots are in world space, two units apart on x: left at -109.778, middle at -107.778
        // and right at -105.778, sharing y and z.
        Vector3 middle = new Vector3(-107.778f, 1.003524f, -4000.212f);
        Vector3 left = new Vector3(-109.778f, 1.003524f, -4000.212f);
        Vector3 right = new Vector3(-105.778f, 1.003524f, -4000.212f);

        // t grows by Time.deltaTime on each frame and the loop ends once t reaches 1, so at 60
        // frames a second it takes about 60 frames. Under the 0.0001 pause scale it would barely
        // move. The last t is below 1, so the icons are snapped to exact slots after the loop.
        for (float t = 0; t < 1; t += Time.deltaTime)
        {
            // With Sting active, positionInt 0 means Sting (icon 0) arrives in the middle and
            // Lioness (icon 1) leaves to the right. positionInt 1 is the reverse. The title and
            // lock are rewritten on every frame to match the character arriving in the middle.
            if (GameManager.instance.activePlayer == "Sting")
            {
                if (UIManager.instance.positionInt == 0)
                {
                    UIManager.instance.characterIcon[1].transform.position = Vector3.Lerp(middle, right, t);
                    UIManager.instance.characterIcon[0].transform.position = Vector3.Lerp(left, middle, t);

                    UIManager.instance.characterTitle.text = "Sting";

                    // Ownership is the PlayerPrefs key named after the character. Owned shows
                    // char1 with the lock hidden; unowned shows char2 with locks[1] shown.
                    if (PlayerPrefs.HasKey("Sting"))
                    {
                        characterSelectLabel.text = Localization.instance.Get("char1");

                        UIManager.instance.locks[1].SetActive(false);
                    }
                    else
                    {
                        characterSelectLabel.text = Localization.instance.Get("char2");

                        UIManager.instance.locks[1].SetActive(true);
                    }
                }
                else if (UIManager.instance.positionInt == 1)
                {
                    // t / 1 equals t, so this branch interpolates at the same rate as the first.
                    UIManager.instance.characterIcon[1].transform.position = Vector3.Lerp(left, middle, (t / 1));
                    UIManager.instance.characterIcon[0].transform.position = Vector3.Lerp(middle, right, (t / 1));

                    // Setting the title to Lioness here is what lets Button_SelectCharacter act on
                    // Lioness while Sting is the active player.
                    UIManager.instance.characterTitle.text = "Lioness";

                    if (PlayerPrefs.HasKey("Lioness"))
                    {
                        characterSelectLabel.text = Localization.instance.Get("char1");

                        UIManager.instance.locks[1].SetActive(false);
                    }
                    else
                    {
                        characterSelectLabel.text = Localization.instance.Get("char2");

                        UIManager.instance.locks[1].SetActive(true);
                    }
                }
            }
            else if (GameManager.instance.activePlayer == "Lioness")
            {
                // With Lioness active the roles swap. positionInt 0 brings icon 1 into the middle
                // and sends icon 0 right, and positionInt 1 brings Sting back to the centre.
                if (UIManager.instance.positionInt == 0)
                {
                    UIManager.instance.characterIcon[0].transform.position = Vector3.Lerp(middle, right, (t / 1));
                    UIManager.instance.characterIcon[1].transform.position = Vector3.Lerp(left, middle, (t / 1));

                    UIManager.instance.characterTitle.text = "Lioness";

                    if (PlayerPrefs.HasKey("Lioness"))
                    {
                        characterSelectLabel.text = Localization.instance.Get("char1");

                        UIManager.instance.locks[1].SetActive(false);
                    }
                    else
                    {
                        characterSelectLabel.text = Localization.instance.Get("char2");

                        UIManager.instance.locks[1].SetActive(true);
                    }
                }
                else if (UIManager.instance.positionInt == 1)
                {
                    UIManager.instance.characterIcon[0].transform.position = Vector3.Lerp(left, middle, (t / 1));
                    UIManager.instance.characterIcon[1].transform.position = Vector3.Lerp(middle, right, (t / 1));

                    UIManager.instance.characterTitle.text = "Sting";

                    if (PlayerPrefs.HasKey("Sting"))
                    {
                        characterSelectLabel.text = Localization.instance.Get("char1");

                        UIManager.instance.locks[1].SetActive(false);
                    }
                    else
                    {
                        characterSelectLabel.text = Localization.instance.Get("char2");

                        UIManager.instance.locks[1].SetActive(true);
                    }
                }
            }

            // Yields once per frame, so each step uses that frame's Time.deltaTime.
            yield return null;
        }

        // Final snap: the centred character sits exactly at middle and the other exactly at right,
        // matching the last interpolation targets. A null activePlayer matches neither case, so
        // the icons stay where the loop left them.
        switch (GameManager.instance.activePlayer)
        {
            case "Lioness":
                switch (UIManager.instance.positionInt)
                {
                    case 0:
                        UIManager.instance.characterIcon[0].transform.position = right;
                        UIManager.instance.characterIcon[1].transform.position = middle;

                        break;
                    case 1:
                        UIManager.instance.characterIcon[0].transform.position = middle;
                        UIManager.instance.characterIcon[1].transform.position = right;

                        break;
                }

                break;
            case "Sting":
                switch (UIManager.instance.positionInt)
                {
                    case 0:
                        UIManager.instance.characterIcon[1].transform.position = right;
                        UIManager.instance.characterIcon[0].transform.position = middle;

                        break;
                    case 1:
                        UIManager.instance.characterIcon[1].transform.position = middle;
                        UIManager.instance.characterIcon[0].transform.position = right;

                        break;
                }

                break;
        }
    }

    /// <summary>
    /// Mirror of MoveCharacterRight. The leaving icon goes to the left slot and the arriving one
    /// comes in from the right. The title, select label and lock follow the same rules.
    /// </summary>
    IEnumerator MoveCharacterLeft()
    {
        Vector3 middle = new Vector3(-107.778f, 1.003524f, -4000.212f);
        Vector3 left = new Vector3(-109.778f, 1.003524f, -4000.212f);
        Vector3 right = new Vector3(-105.778f, 1.003524f, -4000.212f);

        // Same frame-driven loop and timing as the rightward slide.
        for (float t = 0; t < 1; t += Time.deltaTime)
        {
            if (GameManager.instance.activePlayer == "Sting")
            {
                if (UIManager.instance.positionInt == 0)
                {
                    // Sting active, positionInt 0: Lioness moves from the middle to the left while
                    // Sting comes from the right to the middle.
                    UIManager.instance.characterIcon[1].transform.position = Vector3.Lerp(middle, left, t);
                    UIManager.instance.characterIcon[0].transform.position = Vector3.Lerp(right, middle, t);

                    UIManager.instance.characterTitle.text = "Sting";

                    if (PlayerPrefs.HasKey("Sting"))
                    {
                        characterSelectLabel.text = Localization.instance.Get("char1");

                        UIManager.instance.locks[1].SetActive(false);
                    }
                    else
                    {
                        characterSelectLabel.text = Localization.instance.Get("char2");

                        UIManager.instance.locks[1].SetActive(true);
                    }
                }
                else if (UIManager.instance.positionInt == 1)
                {
                    // positionInt 1: Lioness comes in from the right and Sting leaves to the left,
                    // with the title set to Lioness.
                    UIManager.instance.characterIcon[1].transform.position = Vector3.Lerp(right, middle, (t / 1));
                    UIManager.instance.characterIcon[0].transform.position = Vector3.Lerp(middle, left, (t / 1));

                    UIManager.instance.characterTitle.text = "Lioness";

                    if (PlayerPrefs.HasKey("Lioness"))
                    {
                        characterSelectLabel.text = Localization.instance.Get("char1");

                        UIManager.instance.locks[1].SetActive(false);
                    }
                    else
                    {
                        characterSelectLabel.text = Localization.instance.Get("char2");

                        UIManager.instance.locks[1].SetActive(true);
                    }
                }
            }
            else if (GameManager.instance.activePlayer == "Lioness")
            {
                // Lioness active: positionInt 0 brings Lioness (icon 1) from the right to the
                // middle and sends Sting left; positionInt 1 does the reverse.
                if (UIManager.instance.positionInt == 0)
                {
                    UIManager.instance.characterIcon[0].transform.position = Vector3.Lerp(middle, left, (t / 1));
                    UIManager.instance.characterIcon[1].transform.position = Vector3.Lerp(right, middle, (t / 1));

                    UIManager.instance.characterTitle.text = "Lioness";

                    if (PlayerPrefs.HasKey("Lioness"))
                    {
                        characterSelectLabel.text = Localization.instance.Get("char1");

                        UIManager.instance.locks[1].SetActive(false);
                    }
                    else
                    {
                        characterSelectLabel.text = Localization.instance.Get("char2");

                        UIManager.instance.locks[1].SetActive(true);
                    }
                }
                else if (UIManager.instance.positionInt == 1)
                {
                    UIManager.instance.characterIcon[0].transform.position = Vector3.Lerp(right, middle, (t / 1));
                    UIManager.instance.characterIcon[1].transform.position = Vector3.Lerp(middle, left, (t / 1));

                    UIManager.instance.characterTitle.text = "Sting";

                    if (PlayerPrefs.HasKey("Sting"))
                    {
                        characterSelectLabel.text = Localization.instance.Get("char1");

                        UIManager.instance.locks[1].SetActive(false);
                    }
                    else
                    {
                        characterSelectLabel.text = Localization.instance.Get("char2");

                        UIManager.instance.locks[1].SetActive(true);
                    }
                }
            }

            // One frame per step, as in the rightward slide.
            yield return null;
        }

        // Snaps to the left-hand end positions: the leaving icon at left and the centred one at
        // middle.
        switch (GameManager.instance.activePlayer)
        {
            case "Lioness":
                switch (UIManager.instance.positionInt)
                {
                    case 0:
                        UIManager.instance.characterIcon[0].transform.position = left;
                        UIManager.instance.characterIcon[1].transform.position = middle;

                        break;
                    case 1:
                        UIManager.instance.characterIcon[0].transform.position = middle;
                        UIManager.instance.characterIcon[1].transform.position = left;

                        break;
                }

                break;
            case "Sting":
                switch (UIManager.instance.positionInt)
                {
                    case 0:
                        UIManager.instance.characterIcon[1].transform.position = left;
                        UIManager.instance.characterIcon[0].transform.position = middle;

                        break;
                    case 1:
                        UIManager.instance.characterIcon[1].transform.position = middle;
                        UIManager.instance.characterIcon[0].transform.position = left;

                        break;
                }

                break;
        }
    }
}
