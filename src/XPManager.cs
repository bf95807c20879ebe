/*
 * Tracks the active character's level and experience in PlayerPrefs under per-character keys and
 * shows them on a slider and label. Start picks an experience multiplier and loads the saved
 * values. Each AddExperience call adds a level-dependent amount, saves it and checks for a
 * level-up. At 1.0 or more, a coroutine raises and saves the level, resets experience to 0 and
 * shows effects for three seconds.
 */
using UnityEngine;
using System.Collections;


public class XPManager : MonoBehaviour
{	
	public static XPManager instance;
	
	/// <summary>
	/// Progress through the current level; a level-up fires at 1.0.
	/// </summary>
	float xp;
	
	public UISlider xpSlider;
	public int level;
	public UILabel levelLabel;
	
	/// <summary>
	/// Experience multiplier, one of 1, 2, 3, 5 or 10.
	/// </summary>
	int xpMod;
	
	/// <summary>
	/// LevelUp sets this to true; within this class, only Start sets it back to false.
	/// </summary>
	public bool levelUp;
	
	/// <summary>
	/// When true, gains at levels 3 to 9 are halved.
	/// </summary>
	public bool xpPenalty;
	
	
	
	void Awake()
	{
		instance = this;	
	}
	
	
	// Use this for initialization
	void Start ()
	{
		XPMod();
               CachePlayerLevel();
		
		levelUp = false;
		
		
		// xpPenalty just mirrors PluginsManager.canDisplayAd.
		if (!PluginsManager.canDisplayAd){
			xpPenalty = false;
		} else {
			xpPenalty = true;
		}
	}
	
	
	
	/// <summary>
	/// Only Sting and Lioness load anything; any other character keeps the current level and xp but
	/// still refreshes the label.
	/// </summary>
	public void CachePlayerLevel()
	{
		if (GameManager.instance.activePlayer == "Sting")
		{
		
			//get level
			if (PlayerPrefs.HasKey("Level_Sting"))
			{
				level = PlayerPrefs.GetInt("Level_Sting");
			}
			else {
				level = 1;	
			}
			
			//get experience
			if(PlayerPrefs.HasKey("Experience_Sting")){
				xp = PlayerPrefs.GetFloat("Experience_Sting");
				
				xpSlider.sliderValue = xp;
				
			}
			else{
				xpSlider.sliderValue = 0.1f;	
			}
		}
		
		else if (GameManager.instance.activePlayer == "Lioness")
		{
			//get level
			if (PlayerPrefs.HasKey("Level_Lioness"))
			{
				level = PlayerPrefs.GetInt("Level_Lioness");
			}
			else {
				level = 1;	
			}
			
			//get experience
			if(PlayerPrefs.HasKey("Experience_Lioness")){
				xp = PlayerPrefs.GetFloat("Experience_Lioness");
				
				xpSlider.sliderValue = xp;
				
			}
			else{
				xpSlider.sliderValue = 0.1f;	
			}
		}
		
		levelLabel.text = level.ToString();
	}
	
	public void XPMod()//per level
	{
		// The highest key present wins: with XPMod3 and XPMod5 both saved, the first two tests
		// fail and xpMod becomes 5.
		if(PlayerPrefs.HasKey("XPMod2") && !PlayerPrefs.HasKey("XPMod3") && !PlayerPrefs.HasKey("XPMod5") && !PlayerPrefs.HasKey("XPMod10")){
				xpMod = 2;	
		}
		else if(PlayerPrefs.HasKey("XPMod3") && !PlayerPrefs.HasKey("XPMod5") && !PlayerPrefs.HasKey("XPMod10")){
				xpMod = 3;	
		}
		else if(PlayerPrefs.HasKey("XPMod5") && !PlayerPrefs.HasKey("XPMod10")){
				xpMod = 5;	
		}
		else if(PlayerPrefs.HasKey("XPMod10")){
				xpMod = 10;	
		}
		else{
				xpMod = 1;	
		}
	}
	
	
	
	public void AddExperience()
	{
		// Gain per call shrinks as the level rises. At level 2 with xpMod 3, each call adds 0.12,
		// so the ninth call reaches 1.08 and levels up. A level outside 1 to 9 gains nothing.
		switch(level)
		{
		case 1: //percent needed
			xp = xp + (0.1f * xpMod);//0.1
			
			// This key matches the Experience_Sting or Experience_Lioness key that
			// CachePlayerLevel reads.
			PlayerPrefs.SetFloat("Experience_"+ GameManager.instance.activePlayer, xp);
			xpSlider.sliderValue = xp;
			
			CheckForLevelUp();
		
			break;
		case 2:
			xp = xp + (0.04f * xpMod);
			
			PlayerPrefs.SetFloat("Experience_"+ GameManager.instance.activePlayer, xp);
			xpSlider.sliderValue = xp;
			
			CheckForLevelUp();
		
			break;
		case 3:
			if (!xpPenalty){
				xp = xp + (0.02f * xpMod);
			}
			else {
				// The penalty halves the gain: at level 3 with xpMod 1, a call adds 0.01 instead
				// of 0.02.
				xp = xp + (0.02f * xpMod)/2.0f;
			}
			
			PlayerPrefs.SetFloat("Experience_"+ GameManager.instance.activePlayer, xp);
			
			xpSlider.sliderValue = xp;
			
			CheckForLevelUp();
		
			break;
			
		case 4:
			if (!xpPenalty){
				xp = xp + (0.01f * xpMod);
			}
			else {
				xp = xp + (0.01f * xpMod)/2.0f;
			}
			
			PlayerPrefs.SetFloat("Experience_"+ GameManager.instance.activePlayer, xp);
			
			xpSlider.sliderValue = xp;
			
			CheckForLevelUp();
		
			break;	
		case 5:
			if (!xpPenalty){
				xp = xp + (0.0075f * xpMod);
			}
			else {
				xp = xp + (0.0075f * xpMod)/2.0f;
			}
			
			PlayerPrefs.SetFloat("Experience_"+ GameManager.instance.activePlayer, xp);
			
			xpSlider.sliderValue = xp;
			
			CheckForLevelUp();
		
			break;		
		case 6:
			if (!xpPenalty){
				xp = xp + (0.005f * xpMod);//0.005
			}
			else {
				xp = xp + (0.005f * xpMod)/2.0f;
			}
			
			PlayerPrefs.SetFloat("Experience_"+ GameManager.instance.activePlayer, xp);
			
			xpSlider.sliderValue = xp;
			
			CheckForLevelUp();
		
			break;		
		case 7:
			if (!xpPenalty){
				xp = xp + (0.0025f * xpMod);//0.0025
			}
			else {
				xp = xp + (0.0025f * xpMod)/2.0f;
			}
			
			PlayerPrefs.SetFloat("Experience_"+ GameManager.instance.activePlayer, xp);
			
			xpSlider.sliderValue = xp;
			
			CheckForLevelUp();
		
			break;	
		case 8:
			if (!xpPenalty){
				xp = xp + (0.001f * xpMod);//0.001
			}
			else {
				xp = xp + (0.001f * xpMod)/2.0f;
			}
			
			PlayerPrefs.SetFloat("Experience_"+ GameManager.instance.activePlayer, xp);
			
			xpSlider.sliderValue = xp;
			
			CheckForLevelUp();
		
			break;	
		case 9:
			if (!xpPenalty){
				xp = xp + (0.0005f * xpMod);//0.0005
			}
			else {
				xp = xp + (0.0005f * xpMod)/2.0f;
			}
			
			PlayerPrefs.SetFloat("Experience_"+ GameManager.instance.activePlayer, xp);
			
			xpSlider.sliderValue = xp;
			
			CheckForLevelUp();
		
			break;	
		}	
	}
	
	
	
	void CheckForLevelUp()
	{
		// Any overshoot past 1.0 is lost, because LevelUp resets xp to 0.
		if (xp >= 1.0f)
		{
			// Level and xp change before the coroutine's first yield, so they update during this
			// same call.
			StartCoroutine(LevelUp());	
		}
	}
	
	
	IEnumerator LevelUp()
	{
		//level up
		level += 1;
		
		levelUp = true;//for dropping power orbs
		
		levelLabel.text = level.ToString();
		
		PlayerPrefs.SetInt("Level_"+ GameManager.instance.activePlayer, level);
		
		//reset experience
		xp = 0.0f;
		
		xpSlider.sliderValue = 0.0f;
		
		PlayerPrefs.SetFloat("Experience_"+ GameManager.instance.activePlayer, xp);
		
		//enable effects
		Player_Particles.instance.EnableLevelUp();
		
		AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.levelUp);
		
		//text lower
		UIManager.instance.StartCoroutine("LowerLevelUp");
		
		// The level-up particles stay on for three seconds, then turn off.
		yield return new WaitForSeconds(3.0f);
		
		Player_Particles.instance.DisableLevelUp();
	}
}
