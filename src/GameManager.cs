/*
 * Runs the life cycle of a game run from one scene-wide object. It sets up the title state at
 * startup, starts a run with a scripted intro, tears the run down on game over, revives the player
 * in place, and resets everything from the pause menu. Other scripts reach it through the static
 * instance, and it drives the UI, track pool, player, camera, score, coin and stats singletons in
 * a fixed order. ResetGame starts HideIntro and ResetFromPause can chain into ResetGame. A revive
 * hands off to Update through timer and beginTimer, which fade the invincibility colliders two
 * seconds later.
 */
using UnityEngine;
using System.Collections;
using System;

public class GameManager : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake, so other components can rely on it from their Start onward; a second
	/// GameManager in the scene would overwrite it.
	/// </summary>
	public static GameManager instance;

	/// <summary>
	/// Found by the "Player" tag in Start; ResetGame, ShowGameOverUI and both revive routines move
	/// this object directly.
	/// </summary>
	GameObject player;

	[NonSerialized]
	public string activePlayer;

	/// <summary>
	/// Found by the "Nimus" tag in Start; HideIntro drives its speed and state, and ResetGame and
	/// ResetFromPause reset its controller.
	/// </summary>
	GameObject nimus;
	[NonSerialized]
	public bool tutorial;
	[NonSerialized]
	public bool beginTimer;
	[NonSerialized]
	public float timer;
	/// <summary>
	/// Enemies of the tutorial piece named "Part05" that ReviveTutorial puts back into their saved
	/// pose.
	/// </summary>
	public Transform[] tutorialEnemies;
	/// <summary>
	/// Shown again by ReviveTutorial when reviving on "Part01" and hidden ten seconds later by
	/// DeactivateIntroScenery.
	/// </summary>
	public GameObject introScenery;
	[NonSerialized]
	public bool nightmareMode;
	/// <summary>
	/// Hidden in Start and for tutorial runs; ResetGame shows it for every other run.
	/// </summary>
	public GameObject introGrass;
	[NonSerialized]
	public Camera mainCam;
	public GameObject[] nimus2_3;

	/// <summary>
	/// Caches the singletons, restores the chosen character and lowers the resolution for a few
	/// exact portrait sizes. Example: 1080x1920 becomes 810x1440, 720x1280 becomes 540x960 and
	/// 1536x2048 becomes 1152x1536, each 75% of the original; 1200x1920 and 1600x2560 both become
	/// 900x1440. Landscape sizes match no branch.
	/// </summary>
	void Awake(){
		instance = this;
		mainCam = Camera.main;
		if(PlayerPrefs.HasKey("ActivePlayer")){
			activePlayer = PlayerPrefs.GetString("ActivePlayer");
		} 
		// && binds tighter than ||, so this matches either of the two exact sizes.
		if(Screen.height == 2560 && Screen.width == 1600 || Screen.height == 1920 && Screen.width == 1200){
			Screen.SetResolution(900, 1440, true);
		}
		if(Screen.height == 1920 && Screen.width == 1080){
			Screen.SetResolution(810, 1440, true);
		}
		if(Screen.height == 1280 && Screen.width == 720){
			Screen.SetResolution(540, 960, true);
		}
		if(Screen.height == 2048 && Screen.width == 1536){
			Screen.SetResolution(1152, 1536, true);
		}
	}
	
	/// <summary>
	/// Acts only when the app goes to the background; nothing here restores the time scale on
	/// resume.
	/// </summary>
	void OnApplicationPause (bool paused) {                                
		if(paused){
			// Pausing is allowed only while a state is set and is not Idle, Dead or None, which
			// keeps it out of the title screen, the idle start and death.
			if(Player_Controller.instance != null && Player_Controller.instance.state != null && Player_Controller.instance.state != "Idle" && Player_Controller.instance.state != "Dead" && Player_Controller.instance.state != "None"){
				// A tiny non-zero scale nearly freezes gameplay and physics; the pause buttons are
				// hidden before the pause panel opens. Update's Escape handler uses the same
				// steps.
				Time.timeScale = 0.0001f;
				foreach(GameObject p in UIManager.instance.pauseButtons){
					p.SetActive(false);
				}
				UIManager.instance.EnablePauseUI();
			}
		}
	}
	
	/// <summary>
	/// Puts the scene into the title state: every panel off, follow camera off, wide fog, player
	/// state "None" so pausing is blocked until a run starts.
	/// </summary>
	void Start () {
		if(PluginsManager.instance != null){
			PluginsManager.instance.CacheInterstial();
		}
		// Any saved "Tutorial" key counts as finished, whatever its value.
		if(PlayerPrefs.HasKey("Tutorial")){
			tutorial = false;
		} else {
			tutorial = true;
		}
		UIManager.instance.DisableGameUI();
		UIManager.instance.DisableGameOverUI();
		UIManager.instance.DisableTutorialUI();
		UIManager.instance.DisableMenuUI();
		UIManager.instance.DisableAbilitiesUI();
		UIManager.instance.DisableStoreUI();
		UIManager.instance.DisableArmorUI();
		UIManager.instance.DisableStatsUI();
		UIManager.instance.DisableWeaponsUI();
		UIManager.instance.DisableOptionsUI();
		UIManager.instance.DisablePauseUI(true);
		UIManager.instance.DisableChallengesUI();
		UIManager.instance.DisableCharactersUI();
		UIManager.instance.DisableNewGameUI();
		UIManager.instance.DisableTournamentsUI();
		UIManager.instance.DisableCutsceneUI();
		UIManager.instance.DisableDiscountUI();
		UIManager.instance.mainUIPanels[1].SetActive(false);
		// The follow camera stays off until HideIntro enables it; far clip and fog reach 500 here,
		// while ResetGame narrows them to 250 for gameplay.
		mainCam.GetComponent<Camera_FollowPlayer>().enabled = false;
		mainCam.farClipPlane = 500f;
		introGrass.SetActive(false);
		RenderSettings.fog = true;
		RenderSettings.fogStartDistance = 250f;
		RenderSettings.fogEndDistance = 500f;
		player = GameObject.FindWithTag("Player");
		player.GetComponent<Player_Controller>().state = "None";
		nimus = GameObject.FindWithTag("Nimus");
		// Turns off collisions between layers 12 and 13 and between 9 and 12 for the whole scene;
		// ResetGame toggles layer 9 against 10 and 14 separately.
		Physics.IgnoreLayerCollision(12, 13, true);
		Physics.IgnoreLayerCollision(9, 12, true);
		Resources.UnloadUnusedAssets();
		// Passes the prompt text and numeric arguments unchanged to the Android plugin's review
		// prompt.
		Prime31.EtceteraAndroid.askForReview(3, 1,5,"Are you enjoying Endless Run Magic Stone 2?", 
		                                     "Will you review the game on Google Play? Your review will help provide more content and updates. Thank you!",
		                                     false);
	}
	
	/// <summary>
	/// Plays the scripted start of a run in three timed phases. For the first second the Nimus runs
	/// at the player's speed of 30; for the next 3.5 s the camera follows the "IntroOut" path; then
	/// the player gets full running control and, two seconds later, normal speed. Started by name
	/// from ResetGame and stopped by name from ShowGameOverUI, and StopCoroutine(string) only stops
	/// coroutines started by name.
	/// </summary>
	public IEnumerator HideIntro(){
		// Stops any tween still on the camera so it cannot move the camera while the fly-by script
		// and the IntroOut path run.
		iTween.Stop(Camera.main.gameObject);
		StatsManager.instance.totalGames++;
		PlayerPrefs.SetInt("TotalGames", StatsManager.instance.totalGames);
		StatsManager.instance.killCount = 0;
		mainCam.GetComponent<Camera_IntroFlyBy>().enabled = true;
		// Pro players get pauseButtons[0] with the banner UI shown, others pauseButtons[1] with it
		// hidden. The same block appears in RevivePlayer, ResetFromPause and ReviveTutorial, so a
		// change here has to be repeated there.
		if(PlayerPrefs.HasKey("ProVersion")){
			UIManager.instance.pauseButtons[0].SetActive(true);
			foreach(GameObject b in UIManager.instance.bannerAdUI){
				b.SetActive(true);
			}
		} else {
			UIManager.instance.pauseButtons[1].SetActive(true);
			foreach(GameObject b in UIManager.instance.bannerAdUI){
				b.SetActive(false);
			}
		}
		UIManager.instance.mainUIAssets[2].transform.GetChild(0).gameObject.SetActive(false);
		AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.nimus_Storm);
		// ResetFromPause leaves the track frozen, so it is unfrozen here before the player starts
		// moving.
		if(TrackPool.instance.Frozen){
			TrackPool.instance.Frozen = false;
		}
		// Speed tracking is off during the intro so the fixed 30 holds, and the Nimus copies that
		// value to keep pace.
		Player_Controller.instance.running_speed = 30f;
		Player_Controller.instance.canTrackSpeed = false;
		nimus.GetComponent<Nimus_Controller>().speed = Player_Controller.instance.running_speed;
		nimus.GetComponent<Nimus_Controller>().state = "Intro";
		yield return new WaitForSeconds(1f);
		Player_Controller.instance.state = "IntroForward";
		Player_Controller.instance.current_piece = null;
		TrackPool.instance.HasStarted = true;
		// The tween lasts 3.5 s, matching the wait below, so control returns when the camera
		// reaches the end of the path.
		iTween.MoveTo(mainCam.gameObject, iTween.Hash("path", iTweenPath.GetPath("IntroOut"), "time", 3.5f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds(3.5f);
		// Restores every running flag and the player's collider to height 2 centred at y = 1
		// before the follow camera takes over.
		Player_Controller.instance.canJump = true;
		Player_Controller.instance.canTilt = true;
		Player_Controller.instance.inTurn = false;
		Player_Controller.instance.state = "Running";
		Player_Controller.instance.sub_state = "Grounded";
		Player_Controller.instance.EnableTap();
		Player_Controller.instance.jumpAttack = false;
		Player_Controller.instance.resetStomp = true;
		Player_Controller.instance.fall_off_cliff = false;
		Player_Controller.instance.canHitNimus = false;
		Player_Controller.instance.character_controller.height = 2f;
		Player_Controller.instance.character_controller.center = new Vector3(0f,1f,0f);
		Camera_FollowPlayer.instance.enabled = true;
		mainCam.GetComponent<Camera_IntroFlyBy>().enabled = false;
		// Hides any main UI asset still showing from the title screen.
		foreach(GameObject g in UIManager.instance.mainUIAssets){
			if(g.activeSelf){
				g.SetActive(false);
			}
		}
		if(tutorial){
			UIManager.instance.EnableTutorialUI();
			UIManager.instance.StartCoroutine("EnableTutorialObjects");
		}
		// After two more seconds only non-tutorial runs get speed 40 with tracking on; tutorial
		// runs stay at 30 with tracking off.
		yield return new WaitForSeconds(2f);
		if(!tutorial){
			Player_Controller.instance.canTrackSpeed = true;
			Player_Controller.instance.running_speed = 40f;
		}
	}
	
	/// <summary>
	/// Fades the logo and the black backdrop together from opaque white to the logo's tint at zero
	/// alpha over two seconds of scaled time, then disables the main UI. Example: at t = 1 both
	/// lerp halfway, alpha 0.5. The loop ends before t reaches 2, so the colours are set to the end
	/// value afterwards.
	/// </summary>
	public IEnumerator FadeLogo(){
		UITexture mainLogo = UIManager.instance.mainUIAssets[2].GetComponent<UITexture>();
		UISprite blackBG = UIManager.instance.mainUIAssets[4].GetComponent<UISprite>();
		Color logoStartColor = Color.white;
		Color logoEndColor = new Color(mainLogo.color.r, mainLogo.color.g, mainLogo.color.b, 0f);
		for(float t = 0f; t < 2f; t += Time.deltaTime){
			mainLogo.color = Color.Lerp(logoStartColor, logoEndColor, t / 2f);
			blackBG.color = Color.Lerp(logoStartColor, logoEndColor, t / 2f);
			yield return null;
		}
		mainLogo.color = logoEndColor;
		blackBG.color = logoEndColor;
		UIManager.instance.DisableMainUI();
	}
	
	/// <summary>
	/// Prepares a fresh run and then starts the intro. It places the camera at (0, 7, -60) facing
	/// the player, sets gameplay fog from 150 to 250 and far clip to 250, and resets the Nimus,
	/// trails, particles, rage, score, coins, life and challenge counters. HideIntro is started
	/// last, by name, so it only begins once everything else is reset.
	/// </summary>
	public void ResetGame(){
		GC.Collect();
		if(PluginsManager.instance != null){
			PluginsManager.instance.EnableBannerAds();
			PluginsManager.instance.CacheInterstial();
		}
		nightmareMode = false;
		RenderSettings.fog = true;
		RenderSettings.fogStartDistance = 150f;
		RenderSettings.fogEndDistance = 250f;
		mainCam.transform.position = new Vector3(0f,7f,-60f);
		mainCam.transform.LookAt(player.transform);
		mainCam.farClipPlane = 250f;
		Camera_FollowPlayer.instance.distance = 20f;
		Camera_FollowPlayer.instance.height = 1f;
		Camera_FollowPlayer.instance.target.localPosition = new Vector3(0f,4f,-1f);
		// Active armor pieces go back to white, and RageManager's "PlayerColor" coroutine is
		// stopped by name.
		foreach(GameObject a in Player_RageManager.instance.armorMaterial){
			if(a.activeSelf){
				a.GetComponent<Renderer>().material.color = Color.white;
			}
		}
		RageManager.instance.StopCoroutine("PlayerColor");
		// Collisions between layers 9 and 10 are switched back on and those between 9 and 14 off;
		// RevivePlayer also re-enables 9 against 10 after its countdown.
		Physics.IgnoreLayerCollision(9, 10, false);
		Physics.IgnoreLayerCollision(9, 14, true);
		nimus.SetActive(true);
		nimus.GetComponent<Nimus_Controller>().ResetNimusController();
		nimus.GetComponent<Nimus_Particles>().DisableAllParticles();
		// Each trail gets a single white colour entry and stops emitting; the second trail is only
		// touched when the active character is "Lioness".
		Player_Controller.meleeWeaponTrail._colors = new Color[]{(Color.white)};
		Player_Controller.meleeWeaponTrail.Emit = false;
		if(activePlayer == "Lioness"){
			Player_Controller.meleeWeaponTrail2._colors = new Color[]{(Color.white)};
			Player_Controller.meleeWeaponTrail2.Emit = false;
		}
		Player_Particles.instance.DisableAllParticles();
		if(tutorial){
			UIManager.instance.tutorialCount = 0;
			Player_RageManager.instance.tutorial = true;
			introGrass.SetActive(false);
		} else {
			introGrass.SetActive(true);
		}
		UIManager.instance.DisableTutorialUI();
		// These counters are per run, so the revive challenges below count from the start of each
		// new run.
		ChallengesManager.instance.reviveCount = 0;
		ChallengesManager.instance.abilityActivatedCount = 0;
		RageManager.instance.ResetRage();
		ScoreManager.instance.ResetScore();
		CoinManager.instance.ResetCoins();
		Player_Life.instance.ResetLife();
		XPManager.instance.levelUp = false;
		UIManager.instance.DisableTutorialUI();
		UIManager.instance.DisableGameOverUI();
		UIManager.instance.EnableGameUI();
		StartCoroutine("HideIntro"); 
	}
	
	/// <summary>
	/// Ends a run: records kill stats, shows the game-over UI, adds coins and score, then after one
	/// second rebuilds the track and puts the player Idle at the start. Example: killCount 12,
	/// mostKills 9 and totalKills 100 give mostKills 12 and totalKills 112, both saved.
	/// </summary>
	public IEnumerator ShowGameOverUI(){
		if(StatsManager.instance.killCount > StatsManager.instance.mostKills){
			StatsManager.instance.mostKills = StatsManager.instance.killCount;
			PlayerPrefs.SetInt("MostKills", StatsManager.instance.killCount);
		}
		// Saved before the in-memory total changes, using the same sum, so both end up equal.
		PlayerPrefs.SetInt("TotalKills", StatsManager.instance.totalKills + StatsManager.instance.killCount);
		StatsManager.instance.totalKills = StatsManager.instance.totalKills + StatsManager.instance.killCount;
		PlayerPrefs.SetInt("TotalSwings", StatsManager.instance.swingCount);
		UIManager.instance.canShowGem = false;
		UIManager.instance.EnableGameOverUI();
		CoinManager.instance.GameOverAddCoin();
		ScoreManager.instance.GameOverAddScore();
		UIManager.instance.DisableGameUI();
		UIManager.instance.DisableTutorialUI();
		UIManager.instance.StartCoroutine("LowerGameOverUI");
		// Stops the intro by name so its delayed steps, such as the speed change, cannot run after
		// the game is over.
		StopCoroutine("HideIntro");
		GameCenterAchievements.instance.SubmitAchievements();
		yield return new WaitForSeconds(1f);
		Player_Life.instance.deathCount = 0;
		// The player is placed at (0, 3, -125) and the start piece is looked up at (0, 2, -125);
		// the Idle state keeps the pause handlers inactive.
		player.transform.position = new Vector3(0f,3f,-125f);
		player.transform.rotation = Quaternion.identity;
		TrackPool.instance.Reset();
		TrackPool.instance.SetupNewLevel();
		Player_Controller.instance.StopAllCoroutines();
		Player_Controller.instance.current_piece = TrackPool.instance.GetStartPiece(new Vector3(0f, 2f, -125f));			
		Player_Controller.instance.state = "Idle";
	}
	
	/// <summary>
	/// Revives the player in place. It gives the character the god materials, counts the revive,
	/// re-anchors the player on the track, runs a three-second countdown and then resumes running.
	/// CancelRevive later restores the normal materials and hides the invincibility colliders.
	/// </summary>
	public IEnumerator RevivePlayer(){
		if(PluginsManager.instance != null){
			PluginsManager.instance.EnableBannerAds();
		}
		RageManager.instance.ResetRage();
		RageManager.instance.StopCoroutine("PlayerColor");
		//player material
		foreach(GameObject a in Player_RageManager.instance.armorMaterial){
			if(a.activeSelf){
				a.GetComponent<Renderer>().material.color = Color.white;
				if(a == Player_RageManager.instance.armorMaterial[0]){
					a.GetComponent<Renderer>().material = RageManager.instance.armorGod[0];
				}
				if(a == Player_RageManager.instance.armorMaterial[1]){
					Material[] mats = a.GetComponent<Renderer>().materials;
					mats[0] = RageManager.instance.armorGod[1];
					mats[1] = RageManager.instance.hairGod[0];
					a.GetComponent<Renderer>().materials = mats;
				}
				if(a == Player_RageManager.instance.armorMaterial[2]){
					Material[] mats = a.GetComponent<Renderer>().materials;
					mats[0] = RageManager.instance.armorGod[2];
					mats[1] = RageManager.instance.hairGod[0];
					a.GetComponent<Renderer>().materials = mats;
				}
				if(a == Player_RageManager.instance.armorMaterial[3]){
					a.GetComponent<Renderer>().material = RageManager.instance.armorGod[3];
				}
				if(a == Player_RageManager.instance.armorMaterial[4]){
					a.GetComponent<Renderer>().material = RageManager.instance.armorGod[4];
				}
				if(a == Player_RageManager.instance.armorMaterial[5]){
					a.GetComponent<Renderer>().material = RageManager.instance.armorGod[5];
				}
			}
		}
		// Hair slot 0 gets hairGod[0] and slots 3 to 5 get hairGod[1]; hair slots 1 and 2 are not
		// changed here.
		foreach(GameObject a in Player_RageManager.instance.hairMaterial){
			if(a.activeSelf){
				if(a == Player_RageManager.instance.hairMaterial[0]){
					a.GetComponent<Renderer>().material = RageManager.instance.hairGod[0];
				}
				if(a == Player_RageManager.instance.hairMaterial[3]){
					a.GetComponent<Renderer>().material = RageManager.instance.hairGod[1];
				}
				if(a == Player_RageManager.instance.hairMaterial[4]){
					a.GetComponent<Renderer>().material = RageManager.instance.hairGod[1];
				}
				if(a == Player_RageManager.instance.hairMaterial[5]){
					a.GetComponent<Renderer>().material = RageManager.instance.hairGod[1];
				}
			}
		}
		// reviveCount is zeroed in ResetGame, so the first, second and third revive of a run each
		// save their key once. Example: a third revive makes the count 3 and saves "Revive_3" if
		// it is not yet saved.
		ChallengesManager.instance.reviveCount++;
		if(ChallengesManager.instance.reviveCount == 1 && !PlayerPrefs.HasKey("Revive_1")){
			PlayerPrefs.SetInt("Revive_1", 1);
		}
		if(ChallengesManager.instance.reviveCount == 2 && !PlayerPrefs.HasKey("Revive_2")){
			PlayerPrefs.SetInt("Revive_2", 1);
		}
		if(ChallengesManager.instance.reviveCount == 3 && !PlayerPrefs.HasKey("Revive_3")){
			PlayerPrefs.SetInt("Revive_3", 1);
		}
		Player_Particles.instance.EnableRevive();
		Player_Particles.instance.Invoke("DisableRevive", 3f);
		AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);
		Player_Life.instance.ResetLife();
		//set pieces to start at player and activate following pieces
		PiecePrefab cur = Player_Controller.instance.current_piece;
		if(cur != TrackPool.instance.Levels[TrackPool.instance.RealLevel].Sections[TrackPool.instance.Levels[TrackPool.instance.RealLevel].Sections.Count - 1]){
			StartCoroutine(DeactivatePiece(cur.gameObject, 5f));
		}
		// On a left-or-right turn piece, four steps along the right branch are hidden through
		// NextPath; when a piece has no NextPath, the same piece is hidden again on the remaining
		// steps.
		if(cur.type == TriggerState.turnLeftOrRight){
			PiecePrefab nextPath = cur.NextPathRight.GetComponent<PiecePrefab>();
			for(int i = 0; i < 4; i ++){
				nextPath.gameObject.SetActive(false);
				if(nextPath.NextPath != null){
					nextPath = nextPath.NextPath.GetComponent<PiecePrefab>();
				}
			}
		}
		if(cur != TrackPool.instance.Levels[TrackPool.instance.RealLevel].Sections[TrackPool.instance.Levels[TrackPool.instance.RealLevel].Sections.Count - 1]){
			cur = cur.NextPath.GetComponent<PiecePrefab>();
		} else {
			cur = cur.GetComponent<PiecePrefab>();
		}
		Player_Controller.instance.current_piece = cur;
		// Walks three pieces ahead (five when CurrentLevel is 5), asking the pool for a new piece
		// wherever the chain ends so track exists in front of the player. If the pool returns
		// null, the walk stays on that piece.
		if(TrackPool.instance.CurrentLevel != 5){
			for(int i = 0; i < 3; i ++){
				if(cur.NextPath == null){
					PiecePrefab next = TrackPool.instance.GetNextPiece(cur, false);
					if(next != null){
						cur.NextPath = next.transform;
					}
				}
				if(cur.NextPath != null){
					cur = cur.NextPath.GetComponent<PiecePrefab>();
				}
			}
		} else {
			for(int i = 0; i < 5; i ++){
				if(cur.NextPath == null){
					PiecePrefab next = TrackPool.instance.GetNextPiece(cur, false);
					if(next != null){
						cur.NextPath = next.transform;
					}
				}
				if(cur.NextPath != null){
					cur = cur.NextPath.GetComponent<PiecePrefab>();
				}
			}
		}
		// The player starts at node 1, two units above the start node of the new piece, facing a
		// point 30 units along reviveLookAt's forward axis.
		Player_Controller.instance.node = 1;
		player.transform.position = Player_Controller.instance.current_piece.StartNode.transform.position + new Vector3(0f,2f,0f);
		player.transform.LookAt(Player_Controller.instance.current_piece.reviveLookAt.position + Player_Controller.instance.current_piece.reviveLookAt.forward * 30f);
		Player_Controller.instance.state = "Idle";
		// Idle and invincible during the countdown, and the Idle state also keeps the pause
		// handlers from firing.
		Player_Controller.instance.invincible = true;
		Player_Controller.instance.jumpAttack = false;
		Camera_FollowPlayer.instance.enabled = true;
		Camera_FollowPlayer.instance.distance = 20f;
		Camera_FollowPlayer.instance.height = 1f;
		TrackPool.instance.Frozen = false;
		Player_Controller.meleeWeaponTrail.Emit = false;
		if(activePlayer == "Lioness"){
			Player_Controller.meleeWeaponTrail2.Emit = false;
		}
		UIManager.instance.revive = true;
		UIManager.instance.EnableGameOverUI();
		// Counts down over scaled time with the localized texts "pause10", "pause11" and
		// "pause12", one per second. The loop runs to 3.1 s so that frames after the 3 s mark
		// clear the revive flag and hide the overlay.
		for(float t = 0; t < 3.1f; t += Time.deltaTime){
			if(t < 1f){
				UIManager.instance.countDownNumber.text = Localization.instance.Get("pause10");
			}
			if(t >= 1f && t < 2f){
				UIManager.instance.countDownNumber.text = Localization.instance.Get("pause11");
			}
			if(t >= 2f && t < 3f){
				UIManager.instance.countDownNumber.text = Localization.instance.Get("pause12");
			}
			if(t >= 3f){
				UIManager.instance.revive = false;
				UIManager.instance.DisableGameOverUI();				
			}
			yield return null;
		}
		// Restores normal time and re-enables collisions between layers 9 and 10 before handing
		// control back to the player.
		Time.timeScale = 1f;
		Physics.IgnoreLayerCollision(9, 10, false);
		if(PlayerPrefs.HasKey("ProVersion")){
			UIManager.instance.pauseButtons[0].SetActive(true);
			foreach(GameObject b in UIManager.instance.bannerAdUI){
				b.SetActive(true);
			}
		} else {
			UIManager.instance.pauseButtons[1].SetActive(true);
			foreach(GameObject b in UIManager.instance.bannerAdUI){
				b.SetActive(false);
			}
		}
		Player_Controller.instance.invincible = false;
		Player_Controller.instance.revive = true;
		Player_Controller.instance.state = "Running";
		Player_Controller.instance.sub_state = "Grounded";
		Player_Controller.instance.canJump = true;
		Player_Controller.instance.canSlide = true;
		Player_Controller.instance.canTrackSpeed = true;
		Player_Controller.instance.EnableTap();
		Player_Controller.instance.resetStomp = true;
		Player_Controller.instance.fall_off_cliff = false;
		Player_Controller.instance.character_controller.height = 2f;
		Player_Controller.instance.character_controller.center = new Vector3(0f,1f,0f);
		ScoreManager.instance.canCount = true;
		// Outside RealLevel 6 the player restarts at 30, LerpSpeed raises the speed to 40 over
		// three seconds, the revive ends after five seconds and the collider fade timer starts. On
		// RealLevel 6 the speed goes straight to 40, the boss halo is shown and the revive ends
		// after 0.1 s without the timer.
		if(TrackPool.instance.RealLevel != 6){
			Player_Controller.instance.running_speed = 30f;
			StartCoroutine("LerpSpeed");
			Invoke("CancelRevive", 5f);
			timer = 0f;
			beginTimer = true;
		} else {
			Player_Controller.instance.running_speed = 40f;
			Player_Particles.instance.EnableBossHalo();
			yield return new WaitForSeconds(.1f);
			CancelRevive();
		}
	}
	
	/// <summary>
	/// Ends a revive: puts back the normal armor and hair materials slot by slot, matching
	/// RevivePlayer's god materials, and turns off the renderer and collider of every invincibility
	/// collider on active pieces. Called by name through Invoke, so the name has to stay as it is.
	/// </summary>
	void CancelRevive(){
		Player_Controller.instance.revive = false;
		foreach(GameObject a in Player_RageManager.instance.armorMaterial){
			if(a.activeSelf){
				if(a == Player_RageManager.instance.armorMaterial[0]){
					a.GetComponent<Renderer>().material = RageManager.instance.armorNormal[0];
				}
				if(a == Player_RageManager.instance.armorMaterial[1]){
					Material[] mats = a.GetComponent<Renderer>().materials;
					mats[0] = RageManager.instance.armorNormal[1];
					mats[1] = RageManager.instance.hairNormal[0];
					a.GetComponent<Renderer>().materials = mats;
				}
				if(a == Player_RageManager.instance.armorMaterial[2]){
					Material[] mats = a.GetComponent<Renderer>().materials;
					mats[0] = RageManager.instance.armorNormal[2];
					mats[1] = RageManager.instance.hairNormal[0];
					a.GetComponent<Renderer>().materials = mats;
				}
				if(a == Player_RageManager.instance.armorMaterial[3]){
					a.GetComponent<Renderer>().material = RageManager.instance.armorNormal[3];
				}
				if(a == Player_RageManager.instance.armorMaterial[4]){
					a.GetComponent<Renderer>().material = RageManager.instance.armorNormal[4];
				}
				if(a == Player_RageManager.instance.armorMaterial[5]){
					a.GetComponent<Renderer>().material = RageManager.instance.armorNormal[5];
				}
			}
		}
		foreach(GameObject a in Player_RageManager.instance.hairMaterial){
			if(a.activeSelf){
				if(a == Player_RageManager.instance.hairMaterial[0]){
					a.GetComponent<Renderer>().material = RageManager.instance.hairNormal[0];
				}
				if(a == Player_RageManager.instance.hairMaterial[3]){
					a.GetComponent<Renderer>().material = RageManager.instance.hairNormal[1];
				}
				if(a == Player_RageManager.instance.hairMaterial[4]){
					a.GetComponent<Renderer>().material = RageManager.instance.hairNormal[1];
				}
				if(a == Player_RageManager.instance.hairMaterial[5]){
					a.GetComponent<Renderer>().material = RageManager.instance.hairNormal[1];
				}
			}
		}
		foreach(PiecePrefab p in TrackPool.instance.Levels[TrackPool.instance.RealLevel].Sections){
			if(p.gameObject.activeSelf){
				if(p.GetComponent<SpawnAssets>() != null){
					if(p.GetComponent<SpawnAssets>().invincibleCollider != null){
						p.GetComponent<SpawnAssets>().invincibleCollider.GetComponent<Renderer>().enabled = false;
						p.GetComponent<SpawnAssets>().invincibleCollider.GetComponent<Collider>().enabled = false;
					}
				}
			}
		}
		// When the current and real levels differ, active pieces of both are cleared; when they
		// are equal, one pass is enough.
		if(TrackPool.instance.CurrentLevel != TrackPool.instance.RealLevel){
			foreach(PiecePrefab p in TrackPool.instance.Levels[TrackPool.instance.CurrentLevel].Sections){
				if(p.gameObject.activeSelf){
					if(p.GetComponent<SpawnAssets>() != null){
						if(p.GetComponent<SpawnAssets>().invincibleCollider != null){
							p.GetComponent<SpawnAssets>().invincibleCollider.GetComponent<Renderer>().enabled = false;
							p.GetComponent<SpawnAssets>().invincibleCollider.GetComponent<Collider>().enabled = false;
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Raises the running speed from 30 to 40 over three seconds of scaled time, then sets it to
	/// exactly 40. Example: at t = 1.5 the speed is 35.
	/// </summary>
	IEnumerator LerpSpeed(){
		for(float t = 0f; t < 3f; t += Time.deltaTime){
			Player_Controller.instance.running_speed = Mathf.Lerp(30f, 40f, t / 3f);
			yield return null;
		}
		Player_Controller.instance.running_speed = 40f;
	}

	/// <summary>
	/// Abandons the current run from the pause menu. It stops tweens and coroutines, freezes and
	/// rebuilds the track, puts the player Idle on the start piece, and resets life, the Nimus, the
	/// camera and the time scale. With startNew true it chains into ResetGame, which starts a fresh
	/// intro; with false the scene stays idle.
	/// </summary>
	public void ResetFromPause(bool startNew){
		iTween.Stop();
		// The track stays frozen until HideIntro unfreezes it at the start of the next run.
		TrackPool.instance.Frozen = true;
		TrackPool.instance.Reset ();
		TrackPool.instance.SetupNewLevel ();
		// This also ends HideIntro, RevivePlayer, LerpSpeed and DeactivateIntroScenery if they are
		// running; StopAllCoroutines does not cancel calls scheduled with Invoke.
		StopAllCoroutines ();
		foreach(GameObject a in Player_RageManager.instance.armorMaterial){
			if(a.activeSelf){
				a.GetComponent<Renderer>().material.color = Color.white;
			}
		}
		RageManager.instance.StopAllCoroutines ();
		UIManager.instance.StopAllCoroutines ();
		if(PlayerPrefs.HasKey("ProVersion")){
			UIManager.instance.pauseButtons[0].SetActive(true);
			foreach(GameObject b in UIManager.instance.bannerAdUI){
				b.SetActive(true);
			}
		} else {
			UIManager.instance.pauseButtons[1].SetActive(true);
			foreach(GameObject b in UIManager.instance.bannerAdUI){
				b.SetActive(false);
			}
		}
		Player_Life.instance.StopAllCoroutines ();
		Player_Controller.instance.StopAllCoroutines ();
		Player_Controller.instance.current_piece = TrackPool.instance.GetStartPiece(new Vector3(0f, 2f, -125f));			
		player.transform.position = Player_Controller.instance.current_piece.StartNode.transform.position + Vector3.up;
		player.transform.rotation = Quaternion.identity;
		Player_Controller.instance.canTrackSpeed = false;
		Player_Particles.instance.DisableAllParticles ();
		Player_Controller.instance.state = "Idle";
		Player_Controller.instance.canJump = true;
		Player_Controller.instance.canSlide = true;
		Player_Controller.instance.EnableTap();
		Player_Controller.instance.jumpAttack = false;
		Player_Controller.instance.caveTrigger = 2;
		Player_Life.instance.deathCount = 0;
		Player_Life.instance.ResetLife();
		nimus.GetComponent<Nimus_Controller>().ResetNimusController();
		ScoreManager.instance.canCount = false;
		mainCam.transform.position = new Vector3(0f,7f,-60f);
		mainCam.transform.LookAt(player.transform);
		Camera_FollowPlayer.instance.distance = 20f;
		Camera_FollowPlayer.instance.height = 1f;
		Camera_FollowPlayer.instance.enabled = false;
		// Undoes the near-zero time scale set when the game was paused.
		Time.timeScale = 1f;
		AudioMusic.instance.StartCoroutine("FadeMusic");
		if(startNew){
			ResetGame ();
		}
	}
	
	/// <summary>
	/// Starts the "FadeCollider" coroutine on every active piece of the real level whose
	/// SpawnAssets has an invincibility collider; only the real level is scanned here. Update calls
	/// it once per armed revive.
	/// </summary>
	void FadeColliders(){
		foreach(PiecePrefab p in TrackPool.instance.Levels[TrackPool.instance.RealLevel].Sections){
			if(p.gameObject.activeSelf){
				if(p.GetComponent<SpawnAssets>() != null){
					if(p.GetComponent<SpawnAssets>().invincibleCollider != null){
						p.GetComponent<SpawnAssets>().StartCoroutine("FadeCollider");
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Advances the revive collider timer and turns the Escape key into a pause.
	/// </summary>
	void Update(){
		if(beginTimer){
			timer += Time.deltaTime;
			// The timer runs while beginTimer is set, but the fade only fires once two seconds
			// have passed while one of the two flags is still set. Example: after a normal revive,
			// revive stays true until CancelRevive at five seconds, so the fade fires at two.
			if(Player_Controller.instance.revive || Player_Controller.instance.endInvincible){
				if(timer >= 2f){
					FadeColliders();
					beginTimer = false;
				}
			}
		}
		// Escape pauses under the same rules and with the same steps as OnApplicationPause.
		if(Input.GetKeyUp(KeyCode.Escape)){
			if(Player_Controller.instance != null && Player_Controller.instance.state != null && Player_Controller.instance.state != "Idle" && Player_Controller.instance.state != "Dead" && Player_Controller.instance.state != "None"){
				Time.timeScale = 0.0001f;
				foreach(GameObject p in UIManager.instance.pauseButtons){
					p.SetActive(false);
				}
				UIManager.instance.EnablePauseUI();
			}
		}
	}
	
	/// <summary>
	/// Respawns the player on the current tutorial piece. It resets content specific to that piece,
	/// slides tutorialObjects[10] up to y = 100 over half a second and waits one second. It then
	/// ramps the speed from 0 to 30 over one second while sliding the object back, and finally
	/// hides it. Example: halfway through the ramp the speed is 15.
	/// </summary>
	public IEnumerator ReviveTutorial(){
		TrackPool.instance.Frozen = false;
		Player_Controller.instance.node = 1;
		Player_Controller.instance.state = "Idle";
		Player_Controller.instance.sub_state = "Grounded";
		Player_Controller.meleeWeaponTrail.Emit = false;
		if(activePlayer == "Lioness"){
			Player_Controller.meleeWeaponTrail2.Emit = false;
		}
		PiecePrefab cur = Player_Controller.instance.current_piece;
		player.transform.position = cur.StartNode.transform.position + new Vector3(0f,2f,0f);
		player.transform.LookAt(cur.reviveLookAt);
		mainCam.transform.position = player.transform.position + new Vector3(0f,3f,-15f);
		Camera_FollowPlayer.instance.enabled = true;
		// On "Part05" every enemy not yet dead goes back to its saved local position and rotation,
		// becomes Idle, is re-initialised and can collide with the player again.
		if(cur.gameObject.name == "Part05"){ //set tutorial enemies active
			foreach(Transform t in tutorialEnemies){
				if(!t.GetComponent<Enemy>().Dead){
					t.GetComponent<Enemy>().state = "Idle";
					t.localPosition = t.GetComponent<Enemy>().LocalStart;
					t.localRotation = t.GetComponent<Enemy>().savedRotation;
					t.GetComponent<Enemy>().Init();
					t.GetComponent<Collider>().enabled = true;
					Physics.IgnoreCollision(t.GetComponent<Collider>(), player.GetComponent<Collider>(), false);
				}
			}
		}
		// On "Part01" the intro scenery is shown again; any earlier hide timer is stopped by name,
		// and after 0.1 s a new ten-second one is started by name so the next revive can stop it.
		if (cur.gameObject.name == "Part01") { //set intro group
			introScenery.SetActive (true);
			StopCoroutine ("DeactivateIntroScenery");
			yield return new WaitForSeconds(.1f);
			StartCoroutine ("DeactivateIntroScenery", 10f);
		}
		UIManager.instance.tutorialObjects[10].SetActive(true);
		// ReferenceEquals keeps element 10 visible while every other tutorial object is hidden.
		foreach(GameObject t in UIManager.instance.tutorialObjects){
			if(!ReferenceEquals(t, UIManager.instance.tutorialObjects[10])){
				t.SetActive(false);
			}
		}
		if(PlayerPrefs.HasKey("ProVersion")){
			UIManager.instance.pauseButtons[0].SetActive(true);
			foreach(GameObject b in UIManager.instance.bannerAdUI){
				b.SetActive(true);
			}
		} else {
			UIManager.instance.pauseButtons[1].SetActive(true);
			foreach(GameObject b in UIManager.instance.bannerAdUI){
				b.SetActive(false);
			}
		}
		Vector3 startPos = UIManager.instance.tutorialObjects[10].transform.localPosition;
		Vector3 endPos = new Vector3(UIManager.instance.tutorialObjects[10].transform.localPosition.x, 100f, UIManager.instance.tutorialObjects[10].transform.localPosition.z);
		for(float t = 0f; t < .5f; t += Time.deltaTime){
			UIManager.instance.tutorialObjects[10].transform.localPosition = Vector3.Lerp(startPos, endPos, t / .5f);
			yield return null;
		}
		UIManager.instance.tutorialObjects[10].transform.localPosition = endPos;
		yield return new WaitForSeconds(1f);
		Player_Life.instance.ResetLife();
		Player_Controller.instance.state = "Running";
		Player_Controller.instance.canJump = true;
		Player_Controller.instance.canSlide = true;
		Player_Controller.instance.EnableTap();
		for(float time = 0f; time < 1f; time += Time.deltaTime){
			Player_Controller.instance.running_speed = Mathf.Lerp(0f, 30f, time/1f);
			UIManager.instance.tutorialObjects[10].transform.localPosition = Vector3.Lerp(endPos, startPos, time / 1f);
			yield return null;
		}
		Player_Controller.instance.running_speed = 30f;
		UIManager.instance.tutorialObjects[10].transform.localPosition = startPos;
		UIManager.instance.tutorialObjects[10].SetActive(false);
		StopCoroutine("ReviveTutorial");
	}
	
	/// <summary>
	/// Waits the given number of scaled seconds, then hides the intro scenery. It is started by
	/// name with an argument, so it can also be stopped by name.
	/// </summary>
	public IEnumerator DeactivateIntroScenery(float time)
	{
		yield return new WaitForSeconds (time);
		introScenery.SetActive (false);
	}
	
	/// <summary>
	/// Hides the given piece after the delay; RevivePlayer uses it to remove the piece the player
	/// died on five seconds after moving the player onward.
	/// </summary>
	private IEnumerator DeactivatePiece(GameObject p, float time){
		yield return new WaitForSeconds(time);
		p.SetActive(false);
	}
}
