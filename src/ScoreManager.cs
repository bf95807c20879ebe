/*
 * Adds to the running score on each physics step while canCount is set. The rate grows with the
 * multiplier tier and doubles or triples while swift or invincible. Crossing score thresholds
 * raises the multiplier, may move the score sprite and records no-hit achievements in PlayerPrefs.
 * GameOverAddScore rounds the float score into endScore and updates the best, first-death and
 * cumulative challenge totals, and ResetScore restores the starting state for a new run.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour {
    public static ScoreManager instance;
    public float score;
    public int endScore;
    /// <summary>
    /// Points per second at multiplier 1; Time.deltaTime in FixedUpdate is the fixed step, so 0.02
    /// s adds 20 points per step.
    /// </summary>
    private float decimals = 1000f;
    public int multiplier = 1;
    public bool canCount;
    public UILabel scoreLabel;
    public GameObject scoreSprite;
    public GameObject scoreLabelGameOverGO;
    private UILabel scoreLabelGameOver;
    private Vector3 scoreSpriteV;
    private Vector3 scoreSpriteS;
    private Vector3 spriteStartPos;
    private Vector3 spriteScale;
	public bool invincible;
	public bool swift;
	/// <summary>
	/// One-shot gates for the score thresholds, reopened by ResetScore; canAchieve500k is not reset
	/// there.
	/// </summary>
	private bool canMoveDecimal1 = true;
	private bool canMoveDecimal2 = true;
	private bool canMoveDecimal3 = true;
	private bool canMoveDecimal4 = true;
	private bool canMoveDecimal5 = true;
	private bool canAchieve500k = true;

    private void Awake () {
        instance = this;
        score = 0;
        canCount = false;
        spriteStartPos = scoreSprite.transform.localPosition;
        spriteScale = scoreSprite.transform.localScale;
    }
	
	private void Start () {
		if(PlayerPrefs.HasKey("Score")){
			ReportScore(PlayerPrefs.GetInt("Score"));
		}
		if(PlayerPrefs.HasKey("ScoreNR")){
			ReportScoreNR(PlayerPrefs.GetInt("ScoreNR"));
		}
	}
	
    private void FixedUpdate () {
        if (canCount) {
			// Swift is tested before invincible, so swift wins when both are set. E.g. with a step
			// of 0.02, multiplier 2 and invincible set, this adds floor(0.02 × 6000) = 120.
			if (!invincible && !swift){
				score += Mathf.FloorToInt ((Time.deltaTime * decimals) * multiplier);
			}else if(swift){
				score += Mathf.FloorToInt ((Time.deltaTime * (decimals * multiplier * 2)));
			}else if (invincible){
				score += Mathf.FloorToInt ((Time.deltaTime * (decimals * multiplier * 3)));
			}
			
			scoreLabel.text = score.ToString ();
			
			// Crossing 10,000 calls MoveGUI while the multiplier is still below 5, so the call
			// changes nothing.
			if (score >= 10000 && canMoveDecimal1) {
				MoveGUI();
				canMoveDecimal1 = false;
			}
			if (score >= 100000 && canMoveDecimal2) {
				multiplier = 2;
				MoveGUI();
				// The no-hit achievement requires the current lives to equal the stored Life_
				// value for the active character and no revives.
				if (!PlayerPrefs.HasKey("Achievement_noHit100k") && Player_Life.instance.lifeCount == PlayerPrefs.GetInt("Life_"+GameManager.instance.activePlayer) && ChallengesManager.instance.reviveCount == 0){
					PlayerPrefs.SetString("Achievement_noHit100k", "Achievement_noHit100k");
				}
				canMoveDecimal2 = false;
			}
			if (score >= 500000 && canAchieve500k && !PlayerPrefs.HasKey("Achievement_noHit500k") && Player_Life.instance.lifeCount == PlayerPrefs.GetInt("Life_"+GameManager.instance.activePlayer) && ChallengesManager.instance.reviveCount == 0){
				PlayerPrefs.SetString("Achievement_noHit500k", "Achievement_noHit500k");
				canAchieve500k = false;
			}
			if (score >= 1000000 && canMoveDecimal3) {
				multiplier = 3;
				MoveGUI();
				if (!PlayerPrefs.HasKey("Achievement_noHit1000k") && Player_Life.instance.lifeCount == PlayerPrefs.GetInt("Life_"+GameManager.instance.activePlayer) && ChallengesManager.instance.reviveCount == 0){
					PlayerPrefs.SetString("Achievement_noHit1000k", "Achievement_noHit1000k");
				}
				canMoveDecimal3 = false;
			}
			if (score >= 10000000 && canMoveDecimal4) {
				multiplier = 4;
				MoveGUI();
				canMoveDecimal4 = false;
			}
			if (score >= 100000000 && canMoveDecimal5) {
				multiplier = 5;
				MoveGUI();
				canMoveDecimal5 = false;
			}
        }
    }

    /// <summary>
    /// Acts only once the multiplier is at least 5 and the screen is not flagged is1136x640: it
    /// springs the sprite 10 units left and widens it by 10.
    /// </summary>
    private void MoveGUI () {
		if (multiplier >= 5 && !UIManager.instance.is1136x640) {
			scoreSpriteV = scoreSprite.transform.localPosition;
			SpringPosition.Begin (scoreSprite, scoreSpriteV - new Vector3(10, 0, 0), 10f);
			scoreSpriteS = scoreSprite.transform.localScale + new Vector3(10, 0, 0);
			scoreSprite.transform.localScale = scoreSpriteS;
		}
    }

    public void GameOverAddScore () {
        // Rounds the float score to the nearest integer for all stored totals.
        endScore = (int)Mathf.Round (score);
		if (PlayerPrefs.HasKey("Score")){
			if (endScore > PlayerPrefs.GetInt("Score")) {
				ReportScore(endScore);
			}
		} else {
			ReportScore(endScore);
		}
		
		// The first-death best is updated only when deathCount is exactly 1.
		if (Player_Life.instance.deathCount == 1){
			if (PlayerPrefs.HasKey("ScoreNR")){
				if (endScore > PlayerPrefs.GetInt("ScoreNR")) {
					PlayerPrefs.SetInt("ScoreNR", endScore);
					ReportScoreNR(endScore);
				}
			}else{
				PlayerPrefs.SetInt("ScoreNR", endScore);
				ReportScoreNR(endScore);
			}
		}
		
		if (StatsManager.instance.killCount >= StatsManager.instance.mostKills) {
		}
		
		// ChallengeScore keeps a running sum of every run's endScore.
		if (PlayerPrefs.HasKey("ChallengeScore")){
			PlayerPrefs.SetInt("ChallengeScore", PlayerPrefs.GetInt("ChallengeScore") + endScore);
		}else{
			PlayerPrefs.SetInt("ChallengeScore", endScore);
		}
    }

    public void ResetScore () {
        score = 0;
        multiplier = 1;
        scoreSprite.transform.localPosition = spriteStartPos;
        scoreSprite.transform.localScale = spriteScale;
        scoreLabel.text = score.ToString ();
		canMoveDecimal1 = true;
		canMoveDecimal2 = true;
		canMoveDecimal3 = true;
		canMoveDecimal4 = true;
		canMoveDecimal5 = true;
        // Counting stays off during the tutorial.
        if (!GameManager.instance.tutorial) {
            canCount = true;
        }
    }

    /// <summary>
    /// Milestone flags are each set once and never cleared; e.g. a score of 120000 sets 25k, 50k
    /// and 100k.
    /// </summary>
    public void ReportScore (int s) {
		if (s >= 25000 && !PlayerPrefs.HasKey("25k")){
			PlayerPrefs.SetInt("25k", 1);
		}
		if (s >= 50000 && !PlayerPrefs.HasKey("50k")){
			PlayerPrefs.SetInt("50k", 1);
		}
		if (s >= 100000 && !PlayerPrefs.HasKey("100k")){
			PlayerPrefs.SetInt("100k", 1);
		}
		if (s >= 250000 && !PlayerPrefs.HasKey("250k")){
			PlayerPrefs.SetInt("250k", 1);
		}
		if (s >= 500000 && !PlayerPrefs.HasKey("500k")){
			PlayerPrefs.SetInt("500k", 1);
		}
    }
	
	public void ReportScoreNR (int s){
	}
}
