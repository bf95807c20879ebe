/*
 * Fills a rage meter and, once it is full, lets a double tap while running fire the ability named
 * in PlayerPrefs. AddRage raises the slider until it reaches 1, then arms the double tap and stops
 * filling. Update starts ActivateAbility, which turns on the ability's flags on other singletons
 * and starts DecreaseSlider. When the slider drains, ResetRage clears those flags and reopens
 * filling. FavorOfGods also swaps armor and hair materials and ramps speed up; ResetInvincible
 * later restores the materials and ramps speed back down.
 */
using UnityEngine;
using System.Collections;

public class RageManager : MonoBehaviour {
    public static RageManager instance;
	public UISlider rageSlider;
	public UnityEngine.ParticleEmitter rageParticle;
	/// <summary>
	/// Read in Start from RageMultiplier_Sting or RageMultiplier_Lioness for the active character;
	/// 1 when the key is missing or the character is neither.
	/// </summary>
	[System.NonSerialized] public int rageMultiplier;
	/// <summary>
	/// Running speed captured when FavorOfGods starts; LerpRageSpeedUp starts from it and
	/// LerpRageSpeedDown returns to it.
	/// </summary>
	[System.NonSerialized] public float savedSpeed;
	/// <summary>
	/// Matched against the case names in ActivateAbility; Start writes Protection to PlayerPrefs
	/// when no value is stored.
	/// </summary>
	[System.NonSerialized] public string rageAbility;
	/// <summary>
	/// Set only when AddRage fills the meter, and cleared by Update on activation or by ResetRage.
	/// </summary>
	private bool canDoubleTap;
	/// <summary>
	/// False from the moment the meter fills until ResetRage, so AddRage does nothing during a full
	/// meter or a running ability.
	/// </summary>
	public bool canAddRage = true;
	/// <summary>
	/// These four arrays are indexed against Player_RageManager's armorMaterial and hairMaterial:
	/// the God sets are applied by FavorOfGods and the Normal sets by ResetInvincible, with hair
	/// index 0 also filling the second material slot of armor entries 1 and 2.
	/// </summary>
	public Material[] armorNormal;
	public Material[] armorGod;
	public Material[] hairNormal;
	public Material[] hairGod;
	
	private void Start () {
		instance = this;
		rageParticle.emit = false;
		
		if (GameManager.instance.activePlayer == "Sting") {
			if(PlayerPrefs.HasKey("RageMultiplier_Sting")){
				rageMultiplier = PlayerPrefs.GetInt("RageMultiplier_Sting");
			}else{
				rageMultiplier = 1;
			}
		} else if (GameManager.instance.activePlayer == "Lioness") {
			if(PlayerPrefs.HasKey("RageMultiplier_Lioness")){
				rageMultiplier = PlayerPrefs.GetInt("RageMultiplier_Lioness");
			}else{
				rageMultiplier = 1;
			}
		}else{
			rageMultiplier = 1;
		}
		
		// A first run stores Protection, so later runs read the same default back.
		if(PlayerPrefs.HasKey("RageAbility")){
			rageAbility = PlayerPrefs.GetString("RageAbility");
		}else{
			rageAbility = "Protection";
			PlayerPrefs.SetString("RageAbility", "Protection");
		}
	}
	
	/// <summary>
	/// Each call adds 0.005 × rageMultiplier; with multiplier 1 the meter fills after 200 calls,
	/// with 2 after 100.
	/// </summary>
	public void AddRage () {
		if (canAddRage) {
			rageSlider.sliderValue += (0.005f * rageMultiplier);
			if (rageSlider.sliderValue >= 1f) {
				canDoubleTap = true;
				AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.powerUpFull);
				rageParticle.emit = true;
				canAddRage = false;
			}
		}
	}
	
	private void Update () {
		// Abilities fire only while running; canDoubleTap is cleared on the first tap with
		// tapCount ≥ 2, and the loop stops there, so neither another touch of the same frame nor
		// a later frame can start a second activation.
		if (canDoubleTap && Player_Controller.instance.state == "Running") {
			if(Input.touchCount > 0){
				foreach (Touch t in Input.touches){
					if (t.tapCount >= 2){
						StartCoroutine("ActivateAbility");
						canDoubleTap = false;
						break;
					} 
				}
			}
		}
	}
	
	/// <summary>
	/// Each case starts DecreaseSlider, whose end calls ResetRage to clear what the case turned on;
	/// the waits inside a case only time particles, sounds and flashing. A rageAbility that matches
	/// no case starts no drain here.
	/// </summary>
	public IEnumerator ActivateAbility () {
		ChallengesManager.instance.abilityActivatedCount++;
		// Ability_1 and Ability_2 are set once, when the challenge counter reaches 1 and 2.
		if (ChallengesManager.instance.abilityActivatedCount==1 && !PlayerPrefs.HasKey("Ability_1")) {
			PlayerPrefs.SetInt("Ability_1", 1);
		}
		if (ChallengesManager.instance.abilityActivatedCount==2 && !PlayerPrefs.HasKey("Ability_2")) {
			PlayerPrefs.SetInt("Ability_2", 1);
		}
		
		switch (rageAbility) {
			// The drain lasts 15 s; at 12 s the armor flashes for about 2.75 s (11 waits of 0.25
			// s), and the protection particles go off at 15 s, about when DecreaseSlider calls
			// ResetRage.
			case "Protection":
				rageParticle.emit = false;
				StartCoroutine("DecreaseSlider", 15f);
				Player_Controller.instance.protection = true;
				Player_Particles.instance.EnableProtection();
				AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.protection);
				yield return new WaitForSeconds(12f);
				FadeAbility();
				yield return new WaitForSeconds(3f);
				Player_Particles.instance.DisableProtection();
				break;
			case "FrenziedBlade":
				rageParticle.emit = false;
				StartCoroutine("DecreaseSlider", 15f);
				Player_Controller.instance.frenziedBlade = true;
				// Collisions between layers 9 and 13 stay off until ResetRage turns them back on.
				Physics.IgnoreLayerCollision(9, 13, true);
				AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.frenziedBlade);
				yield return new WaitForSeconds(12f);
				FadeAbility();
				break;
			case "SwiftRunner":
				rageParticle.emit = false;
				StartCoroutine("DecreaseSlider", 15f);
				// While swift is set, ScoreManager counts double points per step.
				ScoreManager.instance.swift = true;
				Player_Particles.instance.EnableSwift();
				AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);
				yield return new WaitForSeconds(2f);
				Player_Particles.instance.DisableSwift();
				yield return new WaitForSeconds(10f);
				FadeAbility();
				break;
			case "KingOfThieves":
				rageParticle.emit = false;
				StartCoroutine("DecreaseSlider", 15f);
				Player_Controller.instance.kingOfThieves = true;
				CoinManager.instance.thief = true;
				// The gold trail colour stays until ResetRage sets the trails back to white; the
				// second trail is tinted only for Lioness.
				Player_Controller.meleeWeaponTrail._colors = new Color[] {new Color(1.0f, 0.91f, 0.42f, 1.0f)};
				if (GameManager.instance.activePlayer == "Lioness") {
					Player_Controller.meleeWeaponTrail2._colors = new Color[] {new Color(1.0f, 0.91f, 0.42f, 1.0f)};
				}
				Player_Particles.instance.EnableThief();
				AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);
				yield return new WaitForSeconds(2f);
				Player_Particles.instance.DisableThief();
				yield return new WaitForSeconds(10f);
				FadeAbility();
				break;
			case "FavorOfGods":
				rageParticle.emit = false;
				StartCoroutine("DecreaseSlider", 15f);
				// Each active object is matched by identity against its index to pick the matching
				// God material. Renderer.materials returns a copy, so the two-slot armors have the
				// array edited and assigned back. Hair entries 1 and 2 are left unchanged.
				foreach (GameObject g in Player_RageManager.instance.armorMaterial) {
					if (g.activeSelf){
						if (g == Player_RageManager.instance.armorMaterial[0]){
							g.GetComponent<Renderer>().material = armorGod[0];
						}
						if (g == Player_RageManager.instance.armorMaterial[1]){
							Material[] materials = g.GetComponent<Renderer>().materials;
							materials[0] = instance.armorGod[1];
							materials[1] = instance.hairGod[0];
							g.GetComponent<Renderer>().materials = materials;
						}
						if (g == Player_RageManager.instance.armorMaterial[2]){
							Material[] materials = g.GetComponent<Renderer>().materials;
							materials[0] = instance.armorGod[2];
							materials[1] = instance.hairGod[0];
							g.GetComponent<Renderer>().materials = materials;
						}
						if (g == Player_RageManager.instance.armorMaterial[3]){
							g.GetComponent<Renderer>().material = armorGod[3];
						}
						if (g == Player_RageManager.instance.armorMaterial[4]){
							g.GetComponent<Renderer>().material = armorGod[4];
						}
						if (g == Player_RageManager.instance.armorMaterial[5]){
							g.GetComponent<Renderer>().material = armorGod[5];
						}
					}
				}
				foreach (GameObject g in Player_RageManager.instance.hairMaterial) {
					if (g.activeSelf){
						if (g == Player_RageManager.instance.hairMaterial[0]){
							g.GetComponent<Renderer>().material = hairGod[0];
						}
						if (g == Player_RageManager.instance.hairMaterial[3]){
							g.GetComponent<Renderer>().material = hairGod[1];
						}
						if (g == Player_RageManager.instance.hairMaterial[4]){
							g.GetComponent<Renderer>().material = hairGod[1];
						}
						if (g == Player_RageManager.instance.hairMaterial[5]){
							g.GetComponent<Renderer>().material = hairGod[1];
						}
					}
				}
				// Captured before LerpRageSpeedUp starts changing running_speed, so both ramps use
				// the pre-ability speed.
				savedSpeed = Player_Controller.instance.running_speed;
				Player_Controller.instance.invincible = true;
				Physics.IgnoreLayerCollision(9, 13, true);
				if (GameManager.instance.activePlayer == "Sting") {
					Player_Controller.instance.sting["Run"].speed = 2f;
				} else if (GameManager.instance.activePlayer == "Lioness") {
					Player_Controller.instance.lioness["L_Run"].speed = 2f;
				}
				Player_Particles.instance.EnableFavorGods();
				ScoreManager.instance.invincible = true;
				StartCoroutine(LerpRageSpeedUp());
				// The camera is pulled closer only when the player is below 50 at activation.
				if (Player_Controller.instance.running_speed < 50f) {
					Camera_FollowPlayer.instance.distance = 10f;
				}
				Camera_FollowPlayer.instance.target.localPosition = new Vector3(0f, 2f, -1f);
				AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.favorGods);
				// Timeline: the speed reaches 60 by 6 s. At 10 s ResetInvincible starts a 6 s ramp
				// down, flashing starts at 12 s, and the drain ends at 15 s.
				yield return new WaitForSeconds(10f);
				Player_Particles.instance.DisableFavorGods();
				ResetInvincible();
				yield return new WaitForSeconds(2f);
				FadeAbility();
				break;
			case "Faedora":
				// Faedora drains in 2 s instead of 15 and grants one gem.
				StartCoroutine("DecreaseSlider", 2f);
				rageParticle.emit = false;
				CoinManager.instance.AddGem();
				AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);
				Player_Particles.instance.EnableFaedora();
				yield return new WaitForSeconds(2f);
				Player_Particles.instance.DisableFaedora();
				break;
		}
	}
	
	/// <summary>
	/// Linear drain from 1 to 0: with duration 15 the slider reads 0.5 at 7.5 s. The final zero and
	/// ResetRage run only if the coroutine reaches its end.
	/// </summary>
	public IEnumerator DecreaseSlider (float duration) {
		for (float t = 0; t < duration; t += Time.deltaTime) {
			rageSlider.sliderValue = Mathf.Lerp(1f, 0f, t / duration);
			yield return null;
		}
		rageSlider.sliderValue = 0;
		ResetRage();
	}
	
	/// <summary>
	/// Clears the flags of every ability, whichever one ran, so a single path ends them all.
	/// </summary>
	public void ResetRage () {
		rageSlider.sliderValue = 0;
		rageParticle.emit = false;
		canAddRage = true;
		canDoubleTap = false;
		
		Player_Controller.instance.protection = false;
		Player_Controller.instance.frenziedBlade = false;
		Player_Controller.instance.invincible = false;
		Player_Controller.instance.endInvincible = false;
		Player_Controller.instance.kingOfThieves = false;
		ScoreManager.instance.invincible = false;
		if (GameManager.instance.activePlayer == "Sting") {
			Player_Controller.instance.sting["Run"].speed = 1f;
		} else if (GameManager.instance.activePlayer == "Lioness") {
			Player_Controller.instance.lioness["L_Run"].speed = 1f;
		}
		CoinManager.instance.thief = false;
		ScoreManager.instance.swift = false;
		Player_Controller.meleeWeaponTrail._colors = new Color[] {Color.white};
		Player_Controller.meleeWeaponTrail.Emit = false;
		if (GameManager.instance.activePlayer == "Lioness") {
			Player_Controller.meleeWeaponTrail2._colors = new Color[] {Color.white};
			Player_Controller.meleeWeaponTrail2.Emit = false;
		}
		Physics.IgnoreLayerCollision(9, 13, false);
		// Hides and disables invincibleCollider on the active sections of RealLevel, and of
		// CurrentLevel too when the two differ.
		foreach (PiecePrefab pp in TrackPool.instance.Levels [TrackPool.instance.RealLevel].Sections){
			if (pp.gameObject.activeSelf && pp.GetComponent<SpawnAssets>() != null && pp.GetComponent<SpawnAssets>().invincibleCollider != null){
				pp.GetComponent<SpawnAssets>().invincibleCollider.GetComponent<Renderer>().enabled = false;
				pp.GetComponent<SpawnAssets>().invincibleCollider.GetComponent<Collider>().enabled = false;
			}
		}
		if (TrackPool.instance.CurrentLevel != TrackPool.instance.RealLevel) {
			foreach (PiecePrefab pp in TrackPool.instance.Levels [TrackPool.instance.CurrentLevel].Sections){
				if (pp.gameObject.activeSelf && pp.GetComponent<SpawnAssets>() != null && pp.GetComponent<SpawnAssets>().invincibleCollider != null){
					pp.GetComponent<SpawnAssets>().invincibleCollider.GetComponent<Renderer>().enabled = false;
					pp.GetComponent<SpawnAssets>().invincibleCollider.GetComponent<Collider>().enabled = false;
				}
			}
		}
	}
	
	/// <summary>
	/// Sets endInvincible, restarts GameManager's timer, starts the speed ramp down and puts back
	/// the Normal materials, using the same index matching as FavorOfGods.
	/// </summary>
	public void ResetInvincible () {
		Player_Controller.instance.endInvincible = true;
		GameManager.instance.timer = 0;
		GameManager.instance.beginTimer = true;
		StartCoroutine("LerpRageSpeedDown");
		foreach (GameObject g in Player_RageManager.instance.armorMaterial) {
			if (g.activeSelf){
				if (g == Player_RageManager.instance.armorMaterial[0]){
					g.GetComponent<Renderer>().material = armorNormal[0];
				}
				if (g == Player_RageManager.instance.armorMaterial[1]){
					Material[] materials = g.GetComponent<Renderer>().materials;
					materials[0] = instance.armorNormal[1];
					materials[1] = instance.hairNormal[0];
					g.GetComponent<Renderer>().materials = materials;
				}
				if (g == Player_RageManager.instance.armorMaterial[2]){
					Material[] materials = g.GetComponent<Renderer>().materials;
					materials[0] = instance.armorNormal[2];
					materials[1] = instance.hairNormal[0];
					g.GetComponent<Renderer>().materials = materials;
				}
				if (g == Player_RageManager.instance.armorMaterial[3]){
					g.GetComponent<Renderer>().material = armorNormal[3];
				}
				if (g == Player_RageManager.instance.armorMaterial[4]){
					g.GetComponent<Renderer>().material = armorNormal[4];
				}
				if (g == Player_RageManager.instance.armorMaterial[5]){
					g.GetComponent<Renderer>().material = armorNormal[5];
				}
			}
		}
		foreach (GameObject g in Player_RageManager.instance.hairMaterial) {
			if (g.activeSelf){
				if (g == Player_RageManager.instance.hairMaterial[0]){
					g.GetComponent<Renderer>().material = hairNormal[0];
				}
				if (g == Player_RageManager.instance.hairMaterial[3]){
					g.GetComponent<Renderer>().material = hairNormal[1];
				}
				if (g == Player_RageManager.instance.hairMaterial[4]){
					g.GetComponent<Renderer>().material = hairNormal[1];
				}
				if (g == Player_RageManager.instance.hairMaterial[5]){
					g.GetComponent<Renderer>().material = hairNormal[1];
				}
			}
		}
	}
	
	/// <summary>
	/// Goes from savedSpeed to 60 over 6 s, e.g. from 30 it reads 45 at 3 s, then is set to exactly
	/// 60.
	/// </summary>
	public IEnumerator LerpRageSpeedUp () {
		for (float t = 0; t < 6f; t += Time.deltaTime) {
			Player_Controller.instance.running_speed = Mathf.Lerp(savedSpeed, 60f, t / 6f);
			yield return null;
		}
		Player_Controller.instance.running_speed = 60f;
	}
	
	public IEnumerator LerpRageSpeedDown () {
		// The starting point is whatever speed is current when the ramp begins, normally 60 after
		// LerpRageSpeedUp.
		float newSpeed = Player_Controller.instance.running_speed;
		for (float t = 0; t < 6f; t += Time.deltaTime) {
			Player_Controller.instance.running_speed = Mathf.Lerp(newSpeed, savedSpeed, t / 6f);
			// Camera easing is skipped while caveTrigger is 1, but the values set after the loop
			// apply either way. Each step lerps from the current value, so the camera closes in
			// faster than linearly.
			if (Player_Controller.instance.caveTrigger != 1){
				Camera_FollowPlayer.instance.target.localPosition = Vector3.Lerp(Camera_FollowPlayer.instance.target.localPosition , new Vector3(0f, 4f, -1f), t / 6f);
				Camera_FollowPlayer.instance.distance = Mathf.Lerp(Camera_FollowPlayer.instance.distance, 16f, t / 6f);
			}
			if (GameManager.instance.activePlayer == "Sting") {
				Player_Controller.instance.sting["Run"].speed = Mathf.Lerp(2f, 1f , t / 6f);
			} else if (GameManager.instance.activePlayer == "Lioness") {
				Player_Controller.instance.lioness["L_Run"].speed = Mathf.Lerp(2f, 1f , t / 6f);
			}
			yield return null;
		}
		Camera_FollowPlayer.instance.target.localPosition = new Vector3(0f, 4f, -1f);
		Camera_FollowPlayer.instance.distance = 16f;
		if (GameManager.instance.activePlayer == "Sting") {
			Player_Controller.instance.sting["Run"].speed = 1f;
		}
		if (GameManager.instance.activePlayer == "Lioness") {
			Player_Controller.instance.lioness["L_Run"].speed = 1f;
		}
	}
	
	private void FadeAbility () {
		foreach (GameObject g in Player_RageManager.instance.armorMaterial) {
			if (g.activeSelf){
				// Renderer.material gives this renderer its own material instance, so the flashing
				// affects only this object.
				Material bodyMaterial = g.GetComponent<Renderer>().material;
				StartCoroutine(PlayerColor(0.25f, bodyMaterial));
			}
		}
	}
	
	/// <summary>
	/// Six blue and six white settings with 11 waits in between, so with time 0.25 it lasts 2.75 s
	/// and ends white.
	/// </summary>
	public IEnumerator PlayerColor (float time, Material body) {
		Color blue = new Color(0f, .65f, 1f, 1f);
		body.color = blue;
		yield return new WaitForSeconds(time);
		body.color = Color.white;
		yield return new WaitForSeconds(time);
		body.color = blue;
		yield return new WaitForSeconds(time);
		body.color = Color.white;
		yield return new WaitForSeconds(time);
		body.color = blue;
		yield return new WaitForSeconds(time);
		body.color = Color.white;
		yield return new WaitForSeconds(time);
		body.color = blue;
		yield return new WaitForSeconds(time);
		body.color = Color.white;
		yield return new WaitForSeconds(time);
		body.color = blue;
		yield return new WaitForSeconds(time);
		body.color = Color.white;
		yield return new WaitForSeconds(time);
		body.color = blue;
		yield return new WaitForSeconds(time);
		body.color = Color.white;
	}
}
