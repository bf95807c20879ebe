/*
 * Hands out reusable track pieces from per-level pools and lines each one up with the end of the
 * piece before it, so the track is built one piece at a time. A level is either a fixed list
 * walked in order through Index, or a random list in which a start piece, filtered random middle
 * pieces and an end piece follow each other while CurrentTime, grown in Update, stays under the
 * level's TimeLength. GetStartPiece places the first piece at a given position, and GetNextPiece
 * takes the piece to attach after and advances CurrentLevel itself as levels end. SetupNewLevel
 * applies a level's skybox, background, colors and water state. Reset deactivates every piece and
 * returns all counters to level 0.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

[System.Serializable]
public class TrackPool : MonoBehaviour {
	/// <summary>
	/// Set in Awake; the rest of the code, including the recursive fork building in GetNextPiece,
	/// reaches this object through it.
	/// </summary>
	public static TrackPool instance;
	/// <summary>
	/// Each level's Sections act as a pool: a piece is in use while its GameObject is active.
	/// Random levels use Sections[0] as the start piece and the last entry as the end piece. Reset
	/// and SetupNewLevel index Levels[2] and Levels[3] directly, so at least four levels must
	/// exist.
	/// </summary>
	public List<LevelPool> Levels = new List<LevelPool>();

	/// <summary>
	/// Level that pieces are currently drawn from; GetNextPiece and GetStartPiece advance it as
	/// levels end. RealLevel only catches up to it in SetupNewLevel, so the two can differ while
	/// pieces of the next level are already on the track.
	/// </summary>
	public int CurrentLevel;
	public int RealLevel;

	/// <summary>
	/// Seconds spent in the current random level, grown in Update and compared with the level's
	/// TimeLength; zeroed when a start or end piece is placed.
	/// </summary>
	public float CurrentTime;
	/// <summary>
	/// Position in a defined level's Sections, shared by GetNextPiece (over CurrentLevel's list)
	/// and GetStartPiece (over RealLevel's list).
	/// </summary>
	public int Index;
	/// <summary>
	/// When false, Update stops CurrentTime; cleared when a defined level runs out of pieces and
	/// set again by SetupNewLevel and Reset.
	/// </summary>
	public bool countdown = true;
	public int turnCount;
    /// <summary>
    /// Index of the end piece placed when a random level's time is up.
    /// </summary>
    private int index;
    /// <summary>
    /// Search state for random picks. These are fields, not locals, so the nested GetNextPiece
    /// calls that build a fork's right branch overwrite them, and level 5 reuses rnd from the last
    /// search.
    /// </summary>
    private int rnd;
    private int rndend;
    private int activeCount;
    private bool ready;
	public float yrot;

	/// <summary>
	/// SunColor, FogColor and AmbienceColor are the targets LerpEffects fades this light and
	/// RenderSettings toward; SetupNewLevel copies them from the level.
	/// </summary>
	public Light DirectionalLight;
	
	public Color SunColor;
	
	public Color FogColor;
	
	public Color AmbienceColor;

	private Renderer skyBoxRenderer;
	private Renderer backgroundRenderer;

	/// <summary>
	/// Stops the CurrentTime clock in Update while true.
	/// </summary>
	public bool Frozen;
	/// <summary>
	/// While false, every piece handed out once CurrentLevel is above 0 is placed but left
	/// inactive.
	/// </summary>
	public	bool HasStarted;
	/// <summary>
	/// Background object found in Awake; its SkyboxRotation is moved on Reset and on level changes.
	/// </summary>
	private GameObject BG;
	

	// Update is called once per frame
	void Update () {
		// CurrentTime only grows while neither Frozen nor stopped through countdown, so time spent
		// frozen does not count toward TimeLength.
		if( !Frozen )
		{
			if (countdown)
			{
				CurrentTime += Time.deltaTime;
			}
		}
	}
	
	/// <summary>
	/// Returns the pool to level 0: every section of every level is deactivated, so all pieces are
	/// free again, and clearing gotstartpiece makes the next random placement a start piece. BG and
	/// skyBoxRenderer come from Awake, so this must not run before it. CurrentTime is left as it
	/// is.
	/// </summary>
	public void Reset()
	{

        if (!GameManager.instance.mainCam.useOcclusionCulling)
        {
            GameManager.instance.mainCam.useOcclusionCulling = true;
        }
        if (Levels[3].water.activeSelf)
        {
            Levels[3].water.SetActive(false);
        }
		
        countdown = true;
        Index = 0;
        RealLevel = 0;
		CurrentLevel = 0;

		// Ends any LerpEffects fade still running; the colors stay wherever the fade had reached.
		StopAllCoroutines();
        BG.GetComponent<SkyboxRotation>().SetPosition(-400f);

        foreach (LevelPool lvl in Levels)
        {
            foreach (PiecePrefab piece in lvl.Sections)
            {
                if (piece.gameObject.activeInHierarchy)
                {
                    piece.gameObject.SetActive(false);
                }
            }
        }
        gotstartpiece = false;
        
        // Only the skybox is switched back here; background, colors and light keep the last
        // level's values until SetupNewLevel runs.
        skyBoxRenderer.material = Levels[0].skyBox;
        

        // Active objects are reset through their NimusReset before being hidden; inactive ones are
        // skipped.
        foreach(GameObject nimus in GameManager.instance.nimus2_3)
        {
            if (nimus.activeSelf == true)
            {
                nimus.GetComponent<NimusReset>().Reset();
                nimus.SetActive(false);
            }
        }
	}
	/// <summary>
	/// Random levels only: false means the next GetNextPiece call places Sections[0] as the level's
	/// start piece. Set by GetStartPiece and by that start-piece branch, cleared by Reset and when
	/// an end piece is placed.
	/// </summary>
	public bool gotstartpiece = true;
	
	/// <summary>
	/// Finds the objects by tag; a missing SkyBox or Background tag makes these lines throw, and
	/// Reset and SetupNewLevel depend on the results.
	/// </summary>
	void Awake(){
		instance = this;
		skyBoxRenderer = GameObject.FindWithTag("SkyBox").GetComponent<Renderer>();
		BG = GameObject.FindWithTag("Background");
		backgroundRenderer = BG.GetComponent<Renderer>();
	}

	void Start () {	// Start is called just before any of the Update methods is called the first time.

        SetupNewLevel();	//sets initial level which is level 0
		
	}
	
	/// <summary>
	/// Applies CurrentLevel's look and makes it the RealLevel. Levels 2 and 3 also switch scene
	/// state: entering 2 enables occlusion culling, caps running speed at 60 and turns scoring on,
	/// entering 3 shows the water, and each frees the other's pieces except the last two sections
	/// of that list.
	/// </summary>
	public void SetupNewLevel(){

		CurrentTime = 0f;
		
		countdown = true;
        RealLevel = CurrentLevel;
        if (RealLevel == 2)
        {
            // Water still showing on entering level 2 also turns on nightmareMode, which loosens
            // the enemy and obstacle rule in GetNextPiece.
            if (Levels[3].water.activeInHierarchy)
            {
                if (!GameManager.instance.nightmareMode)
                {
                    GameManager.instance.nightmareMode = true;
                }
                Levels[3].water.SetActive(false);
            }
            if (!GameManager.instance.mainCam.useOcclusionCulling)
            {
                GameManager.instance.mainCam.useOcclusionCulling = true;
            }


            BG.GetComponent<SkyboxRotation>().SetPosition(-400f);
            Player_Controller.instance.running_speed_cap = 60f;
            if (!ScoreManager.instance.canCount)
            {
                ScoreManager.instance.canCount = true;
            }
            // index < Count - 2 leaves the last two sections active. Example: with 10 sections, 0
            // to 7 are freed and 8 and 9 stay.
            for (int index = 0; index < Levels[3].Sections.Count - 2; index++)
            {
                if (Levels[3].Sections[index].gameObject.activeSelf)
                {
                    Levels[3].Sections[index].gameObject.SetActive(false);
                }
            }

        }
        if (RealLevel == 3)
        {
            Levels[3].water.SetActive(true);
            BG.GetComponent<SkyboxRotation>().SetPosition(-700f);
            for (int index = 0; index < Levels[2].Sections.Count - 2; index++)
            {
                if (Levels[2].Sections[index].gameObject.activeSelf)
                {
                    Levels[2].Sections[index].gameObject.SetActive(false);
                }
            }

            // Both keys are stored once; SwampKing also needs reviveCount to be 0 when level 3
            // begins.
            if (!PlayerPrefs.HasKey("SwampRun"))
            {
                PlayerPrefs.SetString("SwampRun", "SwampRun");
            }
            if (ChallengesManager.instance.reviveCount == 0 && !PlayerPrefs.HasKey("SwampKing"))
            {
                PlayerPrefs.SetString("SwampKing", "SwampKing");
            }
        }
		// Materials and target colors come from CurrentLevel, equal to RealLevel at this point.
		skyBoxRenderer.material = Levels[CurrentLevel].skyBox;
		backgroundRenderer.material = Levels[CurrentLevel].background;
		
		FogColor = Levels[CurrentLevel].FogColor;
		SunColor = Levels[CurrentLevel].SunColor;
		AmbienceColor = Levels[CurrentLevel].AmbienceColor;
		
		// Started by name, so StopAllCoroutines in Reset can end it. A second call during a fade
		// starts another one; both read the same target fields, so both head toward the newest
		// colors.
		StartCoroutine("LerpEffects");
	}

	/// <summary>
	/// Fades ambient light, fog and sun color toward the targets over about two seconds. Each frame
	/// lerps from the current value, not the starting one, by t/2, so the step grows: at t = 1 it
	/// covers half the remaining gap. The last frame leaves a small gap, closed by the assignments
	/// after the loop.
	/// </summary>
	private IEnumerator LerpEffects()
	{

		
		for (float t = 0;t < 2f; t+=Time.deltaTime)
		{
			RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight,AmbienceColor,t/2f);
			RenderSettings.fogColor = Color.Lerp(RenderSettings.fogColor,FogColor,t/2f);
			DirectionalLight.color = Color.Lerp(DirectionalLight.color,SunColor,t/2f);
			yield return null;
		}
		RenderSettings.ambientLight = AmbienceColor;
		RenderSettings.fogColor = FogColor;
		DirectionalLight.color = SunColor;
	}

	/// <summary>
	/// Returns a piece from CurrentLevel's pool placed at currentPiece's EndNode, or at its
	/// EndRightNode when Extension_Path is true, or null. Each pass tries one placement and can end
	/// empty (no candidate, rejected fork); the loop gives up after 33 ms of real time or after
	/// more passes than the level has sections. Random levels run start, middle and end pieces by
	/// time; Defined levels hand out Sections in order.
	/// </summary>
	public PiecePrefab GetNextPiece(PiecePrefab currentPiece, bool Extension_Path)
	{
		float startTime = Time.realtimeSinceStartup;
		PiecePrefab newPiece = null;
		int overCount = 0;
		while(newPiece == null)// will loop till it gets a new piece
		{

			if( Time.realtimeSinceStartup - startTime > 0.033f )
			{
				return null;//forcing null if loop stays long then 1/30 of second
			}
			// Pass cap: with 12 sections, the 13th pass still runs and the 14th logs and leaves
			// newPiece null. The logged figure is 7 plus 4 per turnLeftOrRight section, so 2 forks
			// give 15.
			if (overCount > Levels[CurrentLevel].Sections.Count)
			{
				int sharedCount = 7;
				foreach (PiecePrefab piece in Levels[CurrentLevel].Sections)
				{
					if (piece.type == TriggerState.turnLeftOrRight)
					{
						sharedCount+=4;
					}
				}
				Debug.LogWarning("Level::" + CurrentLevel + "\n Needs more track pieces::::::::::You Have " + sharedCount + "/" + (Levels[CurrentLevel].Sections.Count));
				break;
			}
			overCount++;

			if( !Levels[CurrentLevel].Defined )
			{
				if( gotstartpiece )
				{
					// Time is up: the last section closes the level, CurrentLevel moves on (or
					// back to jumpbacklevel after lastlevel), and clearing gotstartpiece makes the
					// next call place the new level's start piece.
					if( CurrentTime > Levels[CurrentLevel].TimeLength)
					{
						index = Levels[CurrentLevel].Sections.Count-1;
						Levels[CurrentLevel].Sections[index].NextPath = null;
						Levels[CurrentLevel].Sections[index].gameObject.SetActive(true);
						
						// StartNode is detached and made the piece's parent, so moving and turning
						// it carries the piece until its start meets the previous end; then the
						// hierarchy is restored. The yaw is the end node's yaw plus the piece's
						// rotationoffest; pitch and roll are zeroed.
						Levels[CurrentLevel].Sections[index].StartNode.transform.parent = null;
						Levels[CurrentLevel].Sections[index].transform.parent = Levels[CurrentLevel].Sections[index].StartNode.transform;
						Levels[CurrentLevel].Sections[index].StartNode.transform.position = currentPiece.EndNode.transform.position;
						Levels[CurrentLevel].Sections[index].StartNode.transform.rotation = Quaternion.Euler(new Vector3(0f,currentPiece.EndNode.transform.eulerAngles.y + Levels[CurrentLevel].Sections[index].rotationoffest,0f));
						Levels[CurrentLevel].Sections[index].transform.parent = null;
						Levels[CurrentLevel].Sections[index].StartNode.transform.parent = Levels[CurrentLevel].Sections[index].transform;
						newPiece = Levels[CurrentLevel].Sections[index];
						newPiece.Init();
						if( Levels[CurrentLevel].lastlevel )
						{
							CurrentLevel = Levels[CurrentLevel].jumpbacklevel;
						} else {
							CurrentLevel++;
						}
						CurrentTime = 0;
						gotstartpiece = false;
					} else {

                        // Level 5 skips the search, so rnd keeps whatever value it last had and is
                        // used below as it stands, with ready set.
                        ready = true;
                        if(CurrentLevel != 5)
                        {
                            // Random.Range with ints excludes the upper bound: with 10 sections
                            // the draw is 1 to 7, while the scan below wraps over 1 to 8, so
                            // Sections[0] and the last entry are never picked here.
                            rnd = UnityEngine.Random.Range(1, Levels[CurrentLevel].Sections.Count - 2);

                            rndend = rnd;
						    ready = false;
                            while (!ready)
                            {
                                ready = true;

                                // The scan moves forward and wraps from Count-2 back to 1. Getting
                                // back to the starting value means every candidate has been
                                // rejected; ready is then false, so nothing is placed this pass.
                                if (rnd < Levels[CurrentLevel].Sections.Count-2)
                                {
                                    rnd++;
                                }
                                else
                                {
                                    rnd = 1;
                                }
                                if (rnd == rndend)
                                {
                                    Debug.LogWarning("No Piece Avaliable");
                                    ready = false;
                                    break;
                                }
                                else
                                {
                                    // An active piece is already on the track and cannot be
                                    // reused.
                                    if (Levels[CurrentLevel].Sections[rnd].gameObject.activeSelf)
                                    {
                                        ready = false;
                                    }
                                    else
                                    {
                                        // Outside nightmareMode a piece with enemies or obstacles
                                        // must be followed by one with neither; in nightmareMode
                                        // only enemy after enemy and obstacle after obstacle are
                                        // refused.
                                        if (!GameManager.instance.nightmareMode)
                                        {

                                            if (currentPiece.Enemies.Count > 0)
                                            {
                                                if (Levels[CurrentLevel].Sections[rnd].Enemies.Count > 0 || Levels[CurrentLevel].Sections[rnd].Obstacles.Count > 0)
                                                {
                                                    ready = false;
                                                    continue;
                                                }
                                            }
                                            if (currentPiece.Obstacles.Count > 0)
                                            {
                                                if (Levels[CurrentLevel].Sections[rnd].Enemies.Count > 0 || Levels[CurrentLevel].Sections[rnd].Obstacles.Count > 0)
                                                {
                                                    ready = false;
                                                    continue;
                                                }
                                            }


                                        }
                                        else
                                        {
                                            if (currentPiece.Enemies.Count > 0)
                                            {
                                                if (Levels[CurrentLevel].Sections[rnd].Enemies.Count > 0)
                                                {
                                                    ready = false;
                                                    continue;
                                                }
                                            }
                                            if (currentPiece.Obstacles.Count > 0)
                                            {

                                                if (Levels[CurrentLevel].Sections[rnd].Obstacles.Count > 0)
                                                {
                                                    ready = false;
                                                    continue;
                                                }
                                            }
                                        }


                                        // After any turn or fork the next piece must be straight.
                                        if (currentPiece.type == TriggerState.turnLeft)
                                        {

                                            if (Levels[CurrentLevel].Sections[rnd].type != TriggerState.straight)
                                            {
                                                ready = false;
                                                continue;
                                            }
                                        }
                                        if (currentPiece.type == TriggerState.turnLeftOrRight)
                                        {
                                            if (Levels[CurrentLevel].Sections[rnd].type != TriggerState.straight)
                                            {
                                                ready = false;
                                                continue;

                                            }
                                        }
                                        if (currentPiece.type == TriggerState.turnRight)
                                        {
                                            if (Levels[CurrentLevel].Sections[rnd].type != TriggerState.straight)
                                            {
                                                ready = false;
                                                continue;

                                            }
                                        }

                                        // Only one of each turn kind may be out at once, and a
                                        // fork counts as both: left and right turns can coexist,
                                        // but neither can share the track with a fork. No continue
                                        // is needed here; ready stays false and the while loop
                                        // moves on to the next index.
                                        foreach (PiecePrefab piece in Levels[CurrentLevel].Sections)
                                        {
                                            if (piece.gameObject.activeSelf && piece != Levels[CurrentLevel].Sections[rnd])
                                            {
                                                if (piece.type == TriggerState.turnLeft && Levels[CurrentLevel].Sections[rnd].type == TriggerState.turnLeft)
                                                {
                                                    ready = false;
                                                }
                                                if (piece.type == TriggerState.turnLeftOrRight && Levels[CurrentLevel].Sections[rnd].type == TriggerState.turnLeftOrRight)
                                                {

                                                    ready = false;
                                                }
                                                if (piece.type == TriggerState.turnLeft && Levels[CurrentLevel].Sections[rnd].type == TriggerState.turnLeftOrRight)
                                                {
                                                    ready = false;
                                                }
                                                if (piece.type == TriggerState.turnLeftOrRight && Levels[CurrentLevel].Sections[rnd].type == TriggerState.turnLeft)
                                                {
                                                    ready = false;
                                                }
                                                if (piece.type == TriggerState.turnRight && Levels[CurrentLevel].Sections[rnd].type == TriggerState.turnRight)
                                                {
                                                    ready = false;
                                                }
                                                if (piece.type == TriggerState.turnRight && Levels[CurrentLevel].Sections[rnd].type == TriggerState.turnLeftOrRight)
                                                {
                                                    ready = false;
                                                }
                                                if (piece.type == TriggerState.turnLeftOrRight && Levels[CurrentLevel].Sections[rnd].type == TriggerState.turnRight)
                                                {
                                                    ready = false;
                                                }

                                            }
                                        }
                                    }
                                }
                            }
                        }
						
						// This check stops a piece that is already active from being placed a
						// second time, and one the search rejected (ready false) from being
						// placed at all.
						if( ready && !Levels[CurrentLevel].Sections[rnd].gameObject.activeSelf )
						{
							Levels[CurrentLevel].Sections[rnd].gameObject.SetActive(true);
							Levels[CurrentLevel].Sections[rnd].NextPath = null;
							
							Levels[CurrentLevel].Sections[rnd].StartNode.transform.parent = null;
							Levels[CurrentLevel].Sections[rnd].transform.parent = Levels[CurrentLevel].Sections[rnd].StartNode.transform;
                            // The fork code below passes true to start its right branch at
                            // EndRightNode.
                            if(Extension_Path)
                            {
							    Levels[CurrentLevel].Sections[rnd].StartNode.transform.position = currentPiece.EndRightNode.transform.position;
							    Levels[CurrentLevel].Sections[rnd].StartNode.transform.rotation = Quaternion.Euler(new Vector3(0f,currentPiece.EndRightNode.transform.eulerAngles.y + Levels[CurrentLevel].Sections[rnd].rotationoffest,0f));
                            }
                            else
                            {
                                Levels[CurrentLevel].Sections[rnd].StartNode.transform.position = currentPiece.EndNode.transform.position;
                                Levels[CurrentLevel].Sections[rnd].StartNode.transform.rotation = Quaternion.Euler(new Vector3(0f,currentPiece.EndNode.transform.eulerAngles.y + Levels[CurrentLevel].Sections[rnd].rotationoffest,0f));
						
                            }
                            Levels[CurrentLevel].Sections[rnd].transform.parent = null;
							Levels[CurrentLevel].Sections[rnd].StartNode.transform.parent = Levels[CurrentLevel].Sections[rnd].transform;
							newPiece = Levels[CurrentLevel].Sections[rnd];
							newPiece.Init();

							// A fork builds its right branch at once: one piece on EndRightNode,
							// followed by three more pieces in a chain. Both calls recurse into
							// this method and can return null: a fork with no right branch is put
							// back and the search goes on, and a shorter chain stops where the
							// pool ran out.
							if (newPiece.type ==  TriggerState.turnLeftOrRight)
							{
								PiecePrefab pp = newPiece;
								// The nested calls share CurrentLevel, CurrentTime, gotstartpiece
								// and the search fields with this one, so a level's end piece can
								// be placed inside the branch.
								PiecePrefab right = GetNextPiece(pp, true);
								if (right == null)
								{
									newPiece.gameObject.SetActive(false);
									newPiece = null;
								}
								else
								{
                                pp.NextPathRight =  right.transform;
								pp = pp.NextPathRight.GetComponent<PiecePrefab>();
								// A NextPath that is already set is followed without requesting a
								// new piece.
								for(int i = 0; i < 3;i++)
								{
                                    if (pp.NextPath == null)
                                    {
                                        PiecePrefab next = instance.GetNextPiece(pp, false);
                                        if (next == null)
                                            break;
                                        pp.NextPath = next.transform;

                                    }
                                    pp = pp.NextPath.GetComponent<PiecePrefab>();
								}
								}
							}	
							
						}						
						
						
					}
				} else {
					// Start piece of a random level: Sections[0] goes first, and gotstartpiece
					// switches the next calls to the middle and end-piece branch.
					gotstartpiece = true;
                    Levels[CurrentLevel].Sections[0].NextPath = null;
                    Levels[CurrentLevel].Sections[0].gameObject.SetActive(true);
                    Levels[CurrentLevel].Sections[0].StartNode.transform.parent = null;
                    Levels[CurrentLevel].Sections[0].transform.parent = Levels[CurrentLevel].Sections[0].StartNode.transform;
                    Levels[CurrentLevel].Sections[0].StartNode.transform.position = currentPiece.EndNode.transform.position;
                    Levels[CurrentLevel].Sections[0].StartNode.transform.rotation = Quaternion.Euler(new Vector3(0f, currentPiece.EndNode.transform.eulerAngles.y + Levels[CurrentLevel].Sections[0].rotationoffest, 0f));
                    Levels[CurrentLevel].Sections[0].transform.parent = null;
                    Levels[CurrentLevel].Sections[0].StartNode.transform.parent = Levels[CurrentLevel].Sections[0].transform;
                    newPiece = Levels[CurrentLevel].Sections[0];
                    newPiece.Init();	
				}
			} else {
                // A tutorial level is skipped when the tutorial is off; the recursive call places
                // a piece from the next level and its result is returned as is, visibility
                // included.
                if (Levels[CurrentLevel].Tutorial && !GameManager.instance.tutorial)
                {
                    CurrentLevel += 1;
                    return GetNextPiece(currentPiece, Extension_Path);
                }

                Levels[CurrentLevel].Sections[Index].NextPath = null;
                Levels[CurrentLevel].Sections[Index].gameObject.SetActive(true);
                Levels[CurrentLevel].Sections[Index].StartNode.transform.parent = null;
                Levels[CurrentLevel].Sections[Index].transform.parent = Levels[CurrentLevel].Sections[Index].StartNode.transform;
                Levels[CurrentLevel].Sections[Index].StartNode.transform.position = currentPiece.EndNode.transform.position;
                Levels[CurrentLevel].Sections[Index].StartNode.transform.rotation = Quaternion.Euler(new Vector3(0f, currentPiece.EndNode.transform.eulerAngles.y + Levels[CurrentLevel].Sections[Index].rotationoffest, 0f));
                Levels[CurrentLevel].Sections[Index].transform.parent = null;
                Levels[CurrentLevel].Sections[Index].StartNode.transform.parent = Levels[CurrentLevel].Sections[Index].transform;
                newPiece = Levels[CurrentLevel].Sections[Index];
                newPiece.Init();

                // Example: with 5 sections, the call placing Sections[4] sets Index to 5, which
                // wraps it to 0, moves CurrentLevel on and stops the clock. The visibility check
                // below already sees the new CurrentLevel, so with HasStarted false that piece is
                // hidden.
                Index++;
                if (Index >= Levels[CurrentLevel].Sections.Count)
					{
						countdown = false;
						Index = 0;
						CurrentLevel ++;
						
						
					}

			}




		}

        // Pieces handed out beyond level 0 before HasStarted stay inactive; the check uses
        // CurrentLevel after any advance made in this call. An early null return skips it.
        if (newPiece != null)
        {
            if (CurrentLevel > 0 && !HasStarted)
            {
                newPiece.gameObject.SetActive(false);
            }
            else
            {
                newPiece.gameObject.SetActive(true);
            }
        }
        return newPiece;
		
	}	

	/// <summary>
	/// Places the first piece of a run at pos with zero rotation (rotationoffest is not applied)
	/// and returns it; it never returns null. Only one tutorial level is skipped. The branch is
	/// picked by Levels[RealLevel].Defined, while the random branch reads CurrentLevel's list and
	/// the defined branch RealLevel's.
	/// </summary>
	public PiecePrefab GetStartPiece(Vector3 pos)
	{

        if (Levels[CurrentLevel].Tutorial && !GameManager.instance.tutorial)
        {
            CurrentLevel += 1;
        }
        if (!Levels[RealLevel].Defined)
        {
            PiecePrefab newPiece;



            int tryTimes = 0;

            // tryTimes stays 0, so the random branch always uses the start piece Sections[0].
            Levels[CurrentLevel].Sections[tryTimes].NextPath = null;
            Levels[CurrentLevel].Sections[tryTimes].gameObject.SetActive(true);

            Levels[CurrentLevel].Sections[tryTimes].StartNode.transform.parent = null;
            Levels[CurrentLevel].Sections[tryTimes].transform.parent = Levels[CurrentLevel].Sections[tryTimes].StartNode.transform;
            Levels[CurrentLevel].Sections[tryTimes].StartNode.transform.position = pos;
            Levels[CurrentLevel].Sections[tryTimes].StartNode.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
            Levels[CurrentLevel].Sections[tryTimes].transform.parent = null;
            Levels[CurrentLevel].Sections[tryTimes].StartNode.transform.parent = Levels[CurrentLevel].Sections[tryTimes].transform;


            newPiece = Levels[CurrentLevel].Sections[tryTimes];
            if (CurrentLevel > 0 && !HasStarted)
            {
                newPiece.gameObject.SetActive(false);
            }
            else
            {
                newPiece.gameObject.SetActive(true);
            }

            newPiece.Init();

            CurrentTime = 0;
            // Marks the start piece as placed so GetNextPiece goes on with middle pieces.
            gotstartpiece = true;
            return newPiece;
        }
        else
        {
           PiecePrefab newPiece;

                Levels[RealLevel].Sections[Index].NextPath = null;
                Levels[RealLevel].Sections[Index].gameObject.SetActive(true);

                Levels[RealLevel].Sections[Index].StartNode.transform.parent = null;
                Levels[RealLevel].Sections[Index].transform.parent = Levels[RealLevel].Sections[Index].StartNode.transform;
                Levels[RealLevel].Sections[Index].StartNode.transform.position = pos;
                Levels[RealLevel].Sections[Index].StartNode.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
                Levels[RealLevel].Sections[Index].transform.parent = null;
                Levels[RealLevel].Sections[Index].StartNode.transform.parent = Levels[RealLevel].Sections[Index].transform;
            


            newPiece = Levels[RealLevel].Sections[Index];
            if (CurrentLevel > 0 && !HasStarted)
            {
                newPiece.gameObject.SetActive(false);
            }
            else
            {
                newPiece.gameObject.SetActive(true);
            }

            newPiece.Init();

            CurrentTime = 0;
            // Wraps one step earlier than GetNextPiece: with 4 sections, calls place indices 0, 1
            // and 2, then Index is reset and CurrentLevel moves on, so Sections[3] is not placed
            // from here. RealLevel is unchanged, so later calls still read the same list.
            Index += 1;
            if (Index >= (Levels[RealLevel].Sections.Count - 1))
            {
                Index = 0;
                CurrentLevel += 1;
            }
            return newPiece;
        }
	}

}
