/*
 * Drives the player character of a track runner: gesture callbacks turn swipes and taps into
 * flags, attacks or slides, and Update runs a string state machine (state, then sub_state while
 * Running) that moves the CharacterController along the path points of current_piece with a
 * sideways tilt offset. Trigger callbacks react to tagged objects such as gems, turns, jump zones,
 * obstacles and enemies by changing state, lives, speed and camera values on other singletons.
 * Swipe flags are read by Update and CheckCorners, then cleared at the end of each active Update.
 * CacheAnimations needs to have run before clips are played.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Start reads the CharacterController with GetComponent, so this attribute makes Unity add one if
/// the object lacks it.
/// </summary>
[RequireComponent(typeof(CharacterController))]
public class Player_Controller : MonoBehaviour
{
    //Public Instance References
    public static Player_Controller instance;
    Camera mainCam;

    //Player Attributes
    public PiecePrefab current_piece;
    /// <summary>
    /// Index into current_piece.PathCurvedFinal of the point being steered toward; set back to 0 on
    /// each change of piece, and set to 1 when a right branch is chosen at a fork.
    /// </summary>
    public int node = 0;

    //Animation
    public Animation sting;
    public Animation lioness;
    /// <summary>
    /// Update raises running_speed toward this by 0.15 per second while canTrackSpeed is set, so
    /// going from 30 to 60 takes 200 seconds; in nightmare mode the cap is applied at once.
    /// </summary>
    public float running_speed_cap = 60;
    public float running_speed = 30;
    /// <summary>
    /// Upward speed given at the start of each jump. Move always subtracts gravity as well, so the
    /// net vertical speed is jump_speed minus gravity: with 120 and 90 the hero rises for 30 / 90 =
    /// 0.33 seconds while jump_speed falls by 90 per second, then sinks.
    /// </summary>
    public float jump_base = 120;
    public float swipe_sensitivity_x = 2;
    public float swipe_sensitivity_y = 3;
    /// <summary>
    /// Used twice: as a constant downward speed in every Move call and as the rate at which
    /// jump_speed drops during a jump.
    /// </summary>
    public float gravity = 90;
    /// <summary>
    /// Top-level mode compared by string in Update and the trigger handlers: Running, Idle,
    /// IntroForward, Stunned, Dazed, Parried, RopeSwing, Hub and Dead have branches. The starting
    /// value None matches none, so the hero does not move until a StateChanger or other code sets a
    /// real state.
    /// </summary>
    public string state = "None";
    /// <summary>
    /// Second-level mode read while state is Running: Grounded, Attack, Jump or Slide. Triggers
    /// such as StateChanger can overwrite it directly.
    /// </summary>
    public string sub_state = "Grounded";
    /// <summary>
    /// Blocks jump starts while false. JumpTrigger entries toggle it off, and landing or leaving a
    /// JumpTrigger turns it back on.
    /// </summary>
    public bool canJump = true;
    /// <summary>
    /// Guards the landing sound and particles so ResetStomp starts at most once per landing;
    /// ResetStomp sets it true again after twice its delay.
    /// </summary>
    public bool resetStomp = true;
    /// <summary>
    /// While true, airtime builds up in attackTimer; a jump attack sets it false so the timer stops
    /// until landing or a parry recovery.
    /// </summary>
    public bool canAttackJump = true;
    /// <summary>
    /// Scales forward speed in Move. Hits set it to 0, and the Stunned, Dazed and Parried branches
    /// add deltaTime each frame until it reaches 1 (0.5 for a parry), which ends the state. In
    /// Stunned it also sets the wall-smash clip speed, so the clip starts frozen and speeds up.
    /// </summary>
    float stunned_multiplyer = 1;
    public bool canSlide = true;
    /// <summary>
    /// Selects the camera framing that CaveCamera blends toward: 1 gives target height 2 and
    /// distance 10, 2 gives height 4 and distance 20. JumpTrigger entry sets 1 and exit sets 2.
    /// </summary>
    public int caveTrigger = 2;
    public CharacterController character_controller;
    public Transform _transform;
    public float _velocity;
    public bool canTrackSpeed;
    /// <summary>
    /// Factor per second passed to Quaternion.Slerp when turning toward the next path point; larger
    /// values snap faster.
    /// </summary>
    public float rotation_speed;
    /// <summary>
    /// Sets how close the hero must get to a path point before node advances; the test scales it by
    /// speed and frame time, as traced in Update.
    /// </summary>
    public float path_point_radius = 5;
    /// <summary>
    /// Tilt gain read from the PlayerPrefs key Sensitivity in Start. Update multiplies it by 60
    /// when turning accelerometer x into sideways offset.
    /// </summary>
    public float sensitivity;
    /// <summary>
    /// Recomputed each frame by Update: true only while Running outside a turn, so tilt input is
    /// ignored in every other state.
    /// </summary>
    public bool canTilt;

    //Collision Behavior
    bool canStun = true;
    /// <summary>
    /// True from a slide start until EndSlide clears it 0.9 seconds later; the Slide sub-state ends
    /// and restores the full capsule once it is false.
    /// </summary>
    public bool isSliding = false;
    /// <summary>
    /// Turn state copied from the last 90DegreeTurn trigger. Values none and postTurn mean normal
    /// path steering and let death obstacles apply; any other value marks a turn still to be taken,
    /// which CheckCorners clears to none when it completes.
    /// </summary>
    TriggerState tstate;
    /// <summary>
    /// True between entering and leaving a 90DegreeTurn trigger. It turns off tilt, switches
    /// steering to LookAt in some states and uses a tighter node-reach distance.
    /// </summary>
    public bool inTurn = false;
    /// <summary>
    /// Set when a second JumpTrigger is entered in the air; while set, landing does not give
    /// canJump back, and leaving a JumpTrigger clears it.
    /// </summary>
    bool canDisableJump = false;
    /// <summary>
    /// Current upward speed added to Move. Set to jump_base on a jump, lowered by gravity each Jump
    /// frame and zeroed on landing, on reset and while dead.
    /// </summary>
    float jump_speed;
    /// <summary>
    /// Set by OnSwipe between frames and cleared at the end of each Update that runs the track, so
    /// each swipe is seen for one frame only.
    /// </summary>
    public bool swiped_left = false;
    public bool swiped_right = false;
    public bool swiped_up = false;
    public bool swiped_down = false;
    /// <summary>
    /// Seconds of airtime in the current jump; a jump attack is only accepted once it exceeds 0.10,
    /// and landing resets it.
    /// </summary>
    float attackTimer = 0;
    /// <summary>
    /// True from a mid-air attack until its clip ends after landing or a parry ends; while true,
    /// enemy contact does not hurt and landing keeps the Jump sub-state.
    /// </summary>
    public bool jumpAttack = false;
    public bool canHitNimus = false;
    /// <summary>
    /// Static trails assigned outside this class; the second one is only touched when the active
    /// player is Lioness.
    /// </summary>
    public static MeleeWeaponTrail meleeWeaponTrail;
    public static MeleeWeaponTrail meleeWeaponTrail2;
    /// <summary>
    /// Sideways offset from the path centre line. Update removes it before steering and adds it
    /// back after, so rotation is always computed from the centre line; it is clamped to plus or
    /// minus 2, or 3 on level 5, and zeroed when a turn completes.
    /// </summary>
    float offsetx = 0;
    /// <summary>
    /// When true, the Dead branch of Update keeps moving the hero forward and down while the track
    /// is frozen; walls and enemies set it false.
    /// </summary>
    public bool fall_off_cliff = false;
    /// <summary>
    /// Set by CheckCorners when the right branch of a fork is chosen; the next node reach then
    /// switches current_piece to NextPathRight and clears it.
    /// </summary>
    bool isTurningRight = false;
    /// <summary>
    /// Cleared at the start of each CheckCorners call and set when it completes a turn, so jumps
    /// and slides are refused in the same frame as a turn.
    /// </summary>
    bool didturn = false;
    /// <summary>
    /// Power flags set by other code: protection absorbs one hit and is then removed, frenziedBlade
    /// kills enemies on contact and loops a super attack, kingOfThieves changes the ground tap
    /// attack, and invincible or revive skip damage, turn automatically and ignore enemy colliders.
    /// </summary>
    public bool protection = false;
    public bool frenziedBlade = false;
    public bool kingOfThieves = false;
    public bool invincible = false;
    public bool endInvincible = false;
    public bool revive = false;

    /// <summary>
    /// Runs before any Start, so other scripts can read instance in their own Start.
    /// </summary>
    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Caches the transform for the per-frame math in Update and loads the tilt sensitivity,
    /// writing the default of 0.4 back to PlayerPrefs on first run so later reads find the key.
    /// </summary>
    void Start()
    {
        _transform = transform;
        invincible = false;

        if (PlayerPrefs.HasKey("Sensitivity"))
            sensitivity = PlayerPrefs.GetFloat("Sensitivity");
        else
        {
            sensitivity = 0.4f;
            PlayerPrefs.SetFloat("Sensitivity", sensitivity);
        }

        character_controller = GetComponent<CharacterController>();
    }

    /// <summary>
    /// Picks the Animation of the armor the active player wears: PlayerPrefs stores the armor index
    /// per character, and indices 0 to 2 select the matching object from UIManager. Any other index
    /// leaves the field as it was. Then it sets the wrap modes and speeds that Update relies on, so
    /// it has to run after the armor objects exist and before clips are played.
    /// </summary>
    public void CacheAnimations()
    {
        if (GameManager.instance.activePlayer == "Sting")
        {
            switch (PlayerPrefs.GetInt("CurrentArmor_Sting"))
            {
                case 0:
                    sting = UIManager.instance.playerArmorS[0].GetComponent<Animation>();
                    break;
                case 1:
                    sting = UIManager.instance.playerArmorS[1].GetComponent<Animation>();
                    break;
                case 2:
                    sting = UIManager.instance.playerArmorS[2].GetComponent<Animation>();
                    break;
            }
        }
        else if (GameManager.instance.activePlayer == "Lioness")
        {
            switch (PlayerPrefs.GetInt("CurrentArmor_Lioness"))
            {
                case 0:
                    lioness = UIManager.instance.playerArmorL[0].GetComponent<Animation>();
                    break;
                case 1:
                    lioness = UIManager.instance.playerArmorL[1].GetComponent<Animation>();
                    break;
                case 2:
                    lioness = UIManager.instance.playerArmorL[2].GetComponent<Animation>();
                    break;
            }
        }

        // Once-mode clips stop by themselves, which lets isPlaying turn false; the Run and vine
        // loops repeat until another clip replaces them.
        if (GameManager.instance.activePlayer == "Sting")
        {
            sting["Run"].wrapMode = WrapMode.Loop;
            sting["Jump"].wrapMode = WrapMode.Once;
            sting["Slide"].wrapMode = WrapMode.Once;
            sting["FallOffCliff"].wrapMode = WrapMode.Once;
            sting["WallSmash"].wrapMode = WrapMode.Once;
            sting["GrabVine"].wrapMode = WrapMode.Once;
            sting["HoldVineLoop"].wrapMode = WrapMode.Loop;
            sting["JumpOffVine"].wrapMode = WrapMode.Once;
            // The frenzied attack clips run at 1.5 times normal speed.
            sting["Super360Attack"].speed = 1.5f;
        }
        else if (GameManager.instance.activePlayer == "Lioness")
        {
            lioness["L_Run"].wrapMode = WrapMode.Loop;
            lioness["L_SmashIntoWall"].wrapMode = WrapMode.Once;
            lioness["L_Jump"].wrapMode = WrapMode.Once;
            lioness["L_Slide"].wrapMode = WrapMode.Once;
            lioness["L_FallOffCliff"].wrapMode = WrapMode.Once;
            lioness["L_VineSwing"].wrapMode = WrapMode.Loop;
            lioness["L_SuperAttack"].wrapMode = WrapMode.Loop;
            lioness["L_SuperAttack"].speed = 1.5f;
        }
    }

    /// <summary>
    /// Gesture events are wired while the component is enabled and unwired when it is disabled.
    /// </summary>
    void OnEnable()
    {
        IT_Gesture.onSwipeE += OnSwipe;
        IT_Gesture.onMultiTapE += OnMultiTap;
    }

    void OnDisable()
    {
        IT_Gesture.onSwipeE -= OnSwipe;
        IT_Gesture.onMultiTapE -= OnMultiTap;
    }

    /// <summary>
    /// Helpers used around stuns, turns and rope swings. Each call adds or removes one handler
    /// entry on the event, so unpaired EnableTap calls make OnMultiTap run more than once per tap.
    /// </summary>
    void EnableSwipe()
    {
        IT_Gesture.onSwipeE += OnSwipe;
    }

    void DisableSwipe()
    {
        IT_Gesture.onSwipeE -= OnSwipe;
    }

    public void EnableTap()
    {
        IT_Gesture.onMultiTapE += OnMultiTap;
    }

    public void DisableTap()
    {
        IT_Gesture.onMultiTapE -= OnMultiTap;
    }

    /// <summary>
    /// Handles a tap. Nothing happens while the track is frozen, without a piece or outside
    /// Running. On the ground a tap starts an attack and sets sub_state to Attack, which Update
    /// ends when the clip stops; in the air it starts a jump attack; during a slide it cancels the
    /// slide into an attack.
    /// </summary>
    void OnMultiTap(Tap tap)
    {
        if (!TrackPool.instance.Frozen && current_piece != null)
        {
            if (state == "Running")
            {
                if (sub_state == "Grounded")
                {
                    // A slide in progress, or the frenzied blade, blocks a ground attack.
                    if (!isSliding)
                    {
                        if (!frenziedBlade)
                        {
                            if (kingOfThieves)
                            {
                                if (GameManager.instance.activePlayer == "Sting")
                                {
                                    sting.Play("KingOfThieves");
                                    // The slam sound is delayed by 0.5 seconds and only plays if
                                    // the hero is still running on the ground by then.
                                    StartCoroutine(GroundSlam(0.5f));
                                }
                                if (GameManager.instance.activePlayer == "Lioness")
                                {
                                    lioness.Play("L_KingOfThieves");
                                }
                            }
                            else
                            {
                                // Random.Range with integers excludes the upper bound, so cases 0,
                                // 1 and 2 are equally likely.
                                switch (Random.Range(0, 3))
                                {
                                    case 0:
                                        if (GameManager.instance.activePlayer == "Sting")
                                        {
                                            sting.Play("AttackLeft");
                                        }
                                        else if (GameManager.instance.activePlayer == "Lioness")
                                        {
                                            lioness.Play("L_Attack1");
                                        }
                                        break;
                                    case 1:
                                        if (GameManager.instance.activePlayer == "Sting")
                                        {
                                            sting.Play("Attack");
                                        }
                                        else if (GameManager.instance.activePlayer == "Lioness")
                                        {
                                            lioness.Play("L_Attack2");
                                        }
                                        break;
                                    case 2:
                                        if (GameManager.instance.activePlayer == "Sting")
                                        {
                                            sting.Play("360Attack");
                                        }
                                        else if (GameManager.instance.activePlayer == "Lioness")
                                        {
                                            lioness.Play("L_Attack3");
                                        }
                                        break;
                                }
                            }
                            // The swoosh plays for every ground attack, King of Thieves included.
                            AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.weaponSwoosh);

                            sub_state = "Attack";
                        }
                    }
                }
                else if (sub_state == "Jump")
                {
                    // The attack needs the hero airborne for more than 0.10 seconds; attackTimer
                    // only grows while canAttackJump is true, so a second mid-air attack is
                    // refused until landing resets things.
                    if (!character_controller.isGrounded && attackTimer > .10f && !frenziedBlade)
                    {
                        if (GameManager.instance.activePlayer == "Sting")
                        {
                            sting.Play("360Attack");
                        }
                        else if (GameManager.instance.activePlayer == "Lioness")
                        {
                            lioness.Play("L_Attack3");
                            meleeWeaponTrail2.Emit = true;
                        }
                        // Enabling the trail here keeps it on through the jump; the Jump landing
                        // code turns it off when the clip ends.
                        meleeWeaponTrail.Emit = true;
                        jumpAttack = true;
                        attackTimer = 0;
                        canAttackJump = false;
                    }
                }
                else if (sub_state == "Slide")
                {
                    // Tapping while sliding ends the slide at once and gives back the full 2-unit
                    // capsule, as Update's Slide branch would, since the Attack branch takes over.
                    isSliding = false;
                    character_controller.height = 2;
                    character_controller.center = new Vector3(0, 1, 0);
                    if (GameManager.instance.activePlayer == "Sting")
                    {
                        sting.Play("360Attack");
                    }
                    else if (GameManager.instance.activePlayer == "Lioness")
                    {
                        lioness.Play("L_Attack3");
                    }
                    AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.weaponSwoosh);
                    sub_state = "Attack";
                }
            }
        }
    }

    /// <summary>
    /// Maps the swipe angle in degrees to a direction: right is above 315 or below 45, up is 45 to
    /// 135, left is 135 to 225 and down is 225 to 315, each lower bound included. An angle of
    /// exactly 315 matches none. Only flags are set, except that a down swipe starts a slide at
    /// once.
    /// </summary>
    void OnSwipe(SwipeInfo sw)
    {
        if (!TrackPool.instance.Frozen && current_piece != null)
        {
            if (state == "Running")
            {
                if (sw.angle > 315 || sw.angle < 45)
                {
                    swiped_right = true;
                }
                if (sw.angle >= 135 && sw.angle < 225)
                {
                    swiped_left = true;
                }
                if (sw.angle >= 225 && sw.angle < 315)
                {
                    // A slide starts only from Grounded or Attack, on the ground, outside a turn
                    // frame and while canSlide holds.
                    if (sub_state == "Grounded")
                    {
                        if (character_controller.isGrounded && !didturn && canSlide)
                        {
                            isSliding = true;
                            // Halving the capsule while moving the centre to 0.5 keeps its bottom
                            // at local height 0, as with height 2 and centre 1, so the hero stays
                            // on the ground and fits under low obstacles.
                            character_controller.height = 1;
                            character_controller.center = new Vector3(0, .5f, 0);
                            if (GameManager.instance.activePlayer == "Sting")
                            {
                                sting.Play("Slide");
                            }
                            else if (GameManager.instance.activePlayer == "Lioness")
                            {
                                lioness.Play("L_Slide");
                            }
                            AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.slide);
                            StartCoroutine(EndSlide());
                            sub_state = "Slide";
                        }
                    }
                    else if (sub_state == "Attack")
                    {
                        if (character_controller.isGrounded && !didturn && canSlide)
                        {
                            isSliding = true;
                            character_controller.height = 1;
                            character_controller.center = new Vector3(0, .5f, 0);
                            // A slide out of an attack stops the weapon trails, since the Attack
                            // branch that would stop them no longer runs.
                            meleeWeaponTrail.Emit = false;
                            if (GameManager.instance.activePlayer == "Sting")
                            {
                                sting.Play("Slide");
                            }
                            else if (GameManager.instance.activePlayer == "Lioness")
                            {
                                meleeWeaponTrail2.Emit = false;
                                lioness.Play("L_Slide");
                            }
                            AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.slide);
                            StartCoroutine(EndSlide());
                            sub_state = "Slide";
                        }
                    }
                    // swiped_down is set for every down swipe, whether or not a slide started.
                    swiped_down = true;
                }
                if (sw.angle >= 45 && sw.angle < 135)
                {
                    swiped_up = true;
                }
            }
            // With a null state only vertical swipes are recorded.
            if (state == null)
            {
                if (sw.angle >= 45 && sw.angle < 135)
                {
                    swiped_up = true;
                }
                if (sw.angle >= 225 && sw.angle < 315)
                {
                    swiped_down = true;
                }
            }
        }
    }

    /// <summary>
    /// Runs as a coroutine so some branches can wait. A Gem is hidden, counted and shows particles
    /// for 2 seconds; the tag checks that follow run after that wait but cannot match a Gem.
    /// </summary>
    IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.tag == "Gem")
        {
            other.gameObject.SetActive(false);
            Player_Particles.instance.EnableGem();
            CoinManager.instance.AddGem();
            AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);
            yield return new WaitForSeconds(2f);
            Player_Particles.instance.DisableGem();
        }

        // Grabbing a rope needs the hero to be in the Jump sub-state; taps are cut off and the
        // rope's Swing coroutine takes over, started by name on the rope.
        if (other.tag == "RopeTrigger" && sub_state == "Jump")
        {
            state = "RopeSwing";
            DisableTap();
            meleeWeaponTrail.Emit = false;
            if (GameManager.instance.activePlayer == "Lioness")
            {
                meleeWeaponTrail2.Emit = false;
            }
            other.GetComponent<RopeSwing>().StartCoroutine("Swing");
        }

        if (other.tag == "TreeTrigger")
        {
            // Started by name so a JumpTrigger can stop it with StopCoroutine using the same
            // string.
            StartCoroutine("Slide");
        }

        // Copies the mode, and optionally the speed, set up on the trigger; this is how runs begin
        // and change phase.
        if (other.tag == "StateChanger")
        {
            state = other.GetComponent<StateChanger>().state;
            sub_state = other.GetComponent<StateChanger>().sub_state;

            if (other.GetComponent<StateChanger>().ChangeRunningSpeed)
            {
                running_speed = other.GetComponent<StateChanger>().running_speed;
            }
        }

        // Arms a pending turn: tstate comes from the trigger and canStun is cleared, opening the
        // window in which CheckCorners accepts the turn swipe.
        if (other.tag == "90DegreeTurn")
        {
            canStun = false;
            tstate = other.GetComponent<Turn90Degrees>().tState;
            inTurn = true;
        }

        // Lets TrackPool set up the next level; music changes for every level but 1, and leaf
        // particles show only on level 3.
        if (other.tag == "LevelSwitch")
        {
            TrackPool.instance.SetupNewLevel();
            if (TrackPool.instance.CurrentLevel != 1)
            {
                AudioMusic.instance.StartCoroutine("SwitchMusic");
            }
            if (TrackPool.instance.CurrentLevel == 3)
            {
                Player_Particles.instance.EnableLeaves();
            }
            else
            {
                Player_Particles.instance.DisableLeaves();
            }

            // The tutorial level switch sets a speed of 40 and turns on the speed ramp.
            if (other.name == "LevelSwitch_Tutorial")
            {
                running_speed = 40;
                canTrackSpeed = true;
            }
        }

        // The first trigger of a pair turns jumping off; a second one entered in the air sets
        // canDisableJump so landing does not give the jump back, and one entered on the ground
        // gives it back at once. Each entry also starts the close cave camera.
        if (other.tag == "JumpTrigger")
        {
            if (canJump)
                canJump = false;
            else if (!canJump)
            {
                if (!character_controller.isGrounded)
                    canDisableJump = true;
                else
                {
                    canDisableJump = false;
                    canJump = true;
                }
            }
            caveTrigger = 1;
            StartCoroutine("CaveCamera");

            // Entering while sliding stops the slide camera and puts the camera height back to 1
            // at once.
            if (sub_state == "Slide")
            {
                StopCoroutine("Slide");
                Camera_FollowPlayer.instance.height = 1;
            }
        }

        // Obstacles only count while no turn is pending; during a pending turn only cliffs and
        // chasm doors apply, in the branch further down.
        if (other.tag == "DeathObstacle")
        {
            if (tstate == TriggerState.none || tstate == TriggerState.postTurn)
            {
                if (other.GetComponent<DeathObstacle>().dot == DeathObstacleType.Wall)
                {
                    // Without protection, invincibility or revive, a wall costs a life: the hero
                    // is Stunned when more than one life remains and Dead otherwise. Collisions
                    // between layers 9 and 10 are ignored for 3 seconds, or 4 in the tutorial.
                    if (!protection && !invincible && !revive)
                    {
                        stunned_multiplyer = 0;
                        fall_off_cliff = false;
                        if (GameManager.instance.activePlayer == "Sting")
                        {
                            AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.playerStumble);
                        }
                        else if (GameManager.instance.activePlayer == "Lioness")
                        {
                            AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.lionessHit);
                        }
                        Physics.IgnoreLayerCollision(9, 10, true);
                        if (!GameManager.instance.tutorial)
                        {
                            StartCoroutine(ResetLayerCollision(3));
                        }
                        else
                        {
                            StartCoroutine(ResetLayerCollision(4));
                        }
                        meleeWeaponTrail.Emit = false;
                        if (GameManager.instance.activePlayer == "Lioness")
                        {
                            meleeWeaponTrail2.Emit = false;
                        }
                        if (Player_Life.instance.lifeCount > 1)
                        {
                            state = "Stunned";
                        }
                        else
                        {
                            state = "Dead";
                        }
                        Player_Life.instance.PlayerHit();
                    }
                    else if (protection)
                    {
                        RageManager.instance.StopCoroutine("ActivateAbility");
                        Player_Particles.instance.DisableProtection();
                        RageManager.instance.ResetRage();
                    }
                    // Turning the collider off keeps the same wall from triggering again.
                    other.enabled = false;
                }

                // Cliffs and chasm doors always kill, whatever the power flags: the track freezes,
                // pause buttons hide, the fall sound plays and Player_Life runs OnDeath. Update
                // then only runs its frozen Dead branch.
                if (other.GetComponent<DeathObstacle>().dot == DeathObstacleType.Cliff || other.GetComponent<DeathObstacle>().dot == DeathObstacleType.ChasmDoor)
                {
                    TrackPool.instance.Frozen = true;
                    fall_off_cliff = true;
                    state = "Dead";
                    foreach (GameObject button in UIManager.instance.pauseButtons)
                    {
                        button.SetActive(false);
                    }
                    if (GameManager.instance.activePlayer == "Sting")
                    {
                        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.playerFall);
                    }
                    else if (GameManager.instance.activePlayer == "Lioness")
                    {
                        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.lionessFall);
                    }
                    Player_Life.instance.StartCoroutine("OnDeath");

                    // Hides the invincibility collider of every active section in the current real
                    // level and stops its fade, so none show during the death.
                    foreach (PiecePrefab piece in TrackPool.instance.Levels[TrackPool.instance.RealLevel].Sections)
                    {
                        if (piece.gameObject.activeSelf && piece.GetComponent<SpawnAssets>() != null && piece.GetComponent<SpawnAssets>().invincibleCollider != null)
                        {
                            piece.GetComponent<SpawnAssets>().StopCoroutine("FadeCollider");
                            piece.GetComponent<SpawnAssets>().invincibleCollider.GetComponent<Renderer>().enabled = false;
                            piece.GetComponent<SpawnAssets>().invincibleCollider.GetComponent<Collider>().enabled = false;
                        }
                    }
                    // The intro obstacle keeps its collider on.
                    if (other.gameObject.name != "DeathObstacle_Intro")
                    {
                        other.enabled = false;
                    }
                }

                // Enemy contact hurts only when the hero is not attacking, not in a jump attack,
                // not frenzied and not invincible or reviving; the enemy plays its attack either
                // way.
                if (other.GetComponent<DeathObstacle>().dot == DeathObstacleType.Enemy)
                {
                    if (sub_state != "Attack" && !jumpAttack && !frenziedBlade && !invincible && !revive)
                    {
                        fall_off_cliff = false;

                        other.transform.parent.GetComponent<Enemy>().playSound = true;
                        other.transform.parent.GetComponent<Enemy>().Attack();

                        if (!protection)
                        {
                            stunned_multiplyer = 0;
                            if (GameManager.instance.activePlayer == "Sting")
                            {
                                AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.playerGotHit);
                            }
                            else if (GameManager.instance.activePlayer == "Lioness")
                            {
                                AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.lionessHit);
                            }
                            AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.playerDazed);
                            Player_Particles.instance.EnableStars();
                            // With more than one life the hero is Dazed and loses a life; the
                            // tutorial keeps the collider on, elsewhere it is turned off. The
                            // coroutine then waits 1 second before hiding the stars, and with the
                            // last life it goes straight to OnDeath.
                            if (Player_Life.instance.lifeCount > 1)
                            {
                                state = "Dazed";
                                Player_Life.instance.PlayerHit();
                                Physics.IgnoreLayerCollision(9, 10, true);
                                if (!GameManager.instance.tutorial)
                                {
                                    StartCoroutine(ResetLayerCollision(3));
                                    other.enabled = false;
                                }
                                else
                                {
                                    StartCoroutine(ResetLayerCollision(4));
                                    other.enabled = true;
                                }
                                yield return new WaitForSeconds(1);
                                Player_Particles.instance.DisableStars();
                            }
                            else
                            {
                                Player_Life.instance.StartCoroutine("OnDeath");
                                other.enabled = false;
                            }
                        }
                        else
                        {
                            RageManager.instance.StopCoroutine("ActivateAbility");
                            Player_Particles.instance.DisableProtection();
                            RageManager.instance.ResetRage();
                            other.enabled = false;
                        }
                    }
                    else if (invincible || revive)
                    {
                        if (other.GetComponent<Collider>().enabled && GetComponent<Collider>().enabled)
                        {
                            Physics.IgnoreCollision(GetComponent<Collider>(), other, true);
                        }
                    }
                }
            }
            else if (tstate != TriggerState.none && tstate != TriggerState.postTurn)
            {
                if (other.GetComponent<DeathObstacle>().dot == DeathObstacleType.Cliff || other.GetComponent<DeathObstacle>().dot == DeathObstacleType.ChasmDoor)
                {
                    fall_off_cliff = true;
                    state = "Dead";
                    foreach (GameObject button in UIManager.instance.pauseButtons)
                    {
                        button.SetActive(false);
                    }
                    if (GameManager.instance.activePlayer == "Sting")
                    {
                        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.playerFall);
                    }
                    else if (GameManager.instance.activePlayer == "Lioness")
                    {
                        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.lionessFall);
                    }
                    Player_Life.instance.StartCoroutine("OnDeath");

                    foreach (PiecePrefab piece in TrackPool.instance.Levels[TrackPool.instance.RealLevel].Sections)
                    {
                        if (piece.gameObject.activeSelf && piece.GetComponent<SpawnAssets>() != null && piece.GetComponent<SpawnAssets>().invincibleCollider != null)
                        {
                            piece.GetComponent<SpawnAssets>().StopCoroutine("FadeCollider");
                            piece.GetComponent<SpawnAssets>().invincibleCollider.GetComponent<Renderer>().enabled = false;
                            piece.GetComponent<SpawnAssets>().invincibleCollider.GetComponent<Collider>().enabled = false;
                        }
                    }
                    if (!GameManager.instance.tutorial)
                    {
                        other.enabled = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Leaving a turn zone gives back taps and slides. canStun returns after a 0.5 second wait,
    /// which closes the turn window; while invincible or reviving it stays false.
    /// </summary>
    IEnumerator OnTriggerExit(Collider other)
    {
        if (other.tag == "90DegreeTurn")
        {
            EnableTap();
            canSlide = true;
            inTurn = false;
            if (!invincible && !revive)
            {
                yield return new WaitForSeconds(0.5f);
                canStun = true;
            }
        }
        else if (other.tag == "JumpTrigger")
        {
            canJump = true;
            canDisableJump = false;
            caveTrigger = 2;
            StartCoroutine("CaveCamera");
        }
    }

    /// <summary>
    /// Runs each physics step while inside a trigger. Inside a turn zone slides and taps are kept
    /// off every step.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (other.tag == "90DegreeTurn")
        {
            canSlide = false;
            DisableTap();
        }

        if (other.tag == "KillTrigger")
        {
            // Since && binds tighter than ||, this holds for a ground attack or a jump attack,
            // each without the frenzied blade.
            if (sub_state == "Attack" && !frenziedBlade || jumpAttack && !frenziedBlade)
            {
                // An attack whose damage is at least the enemy level kills it and pays out
                // experience and coins. Weaker attacks are parried by any enemy not named Golem,
                // and a Golem hurts the hero instead. Both trigger colliders are turned off after
                // each outcome.
                if (Player_Battle.instance.damage >= other.transform.parent.GetComponent<Enemy>().level)
                {
                    CoinManager.instance.enemyLevel = other.transform.parent.GetComponent<Enemy>().level;
                    other.transform.parent.GetComponent<Enemy>().playSound = true;
                    other.transform.parent.GetComponent<Enemy>().Die();
                    XPManager.instance.AddExperience();
                    CoinManager.instance.AddEnemyCoins();
                    Player_Particles.instance.EnableCoins();
                    AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.coinsBattle);
                    AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.enemyHit);
                    Player_Particles.instance.Invoke("DisableCoins", 1);
                    other.GetComponent<KillTrigger>().deathTrigger.enabled = false;
                    other.enabled = false;
                }
                else if (other.transform.parent.name != "Golem")
                {
                    // A parry sets stunned_multiplyer to 0; the Parried branch of Update gives
                    // control back after 0.5 seconds.
                    state = "Parried";
                    stunned_multiplyer = 0;
                    other.transform.parent.GetComponent<Enemy>().playSound = true;
                    other.transform.parent.GetComponent<Enemy>().Parry();
                    AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.enemyBlock);
                    meleeWeaponTrail.Emit = false;
                    if (GameManager.instance.activePlayer == "Lioness")
                    {
                        meleeWeaponTrail2.Emit = false;
                    }
                    Player_Particles.instance.EnableParry();
                    Player_Particles.instance.Invoke("DisableParry", 0.30f);
                    other.GetComponent<KillTrigger>().deathTrigger.enabled = false;
                    other.enabled = false;
                }
                else
                {
                    // Hurting here does not check lifeCount; the Dazed branch of Update only
                    // recovers while lifeCount is at least 1.
                    if (!protection && !invincible && !revive)
                    {
                        stunned_multiplyer = 0;
                        if (GameManager.instance.activePlayer == "Sting")
                        {
                            AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.playerGotHit);
                        }
                        else if (GameManager.instance.activePlayer == "Lioness")
                        {
                            AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.lionessHit);
                        }
                        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.playerDazed);
                        Player_Particles.instance.EnableStars();
                        fall_off_cliff = false;
                        state = "Dazed";
                        Player_Life.instance.StartCoroutine("PlayerHit");
                        Physics.IgnoreLayerCollision(9, 10, true);
                        StartCoroutine(ResetLayerCollision(3));
                        Player_Particles.instance.Invoke("DisableStars", 1);
                        other.GetComponent<KillTrigger>().deathTrigger.enabled = false;
                        other.enabled = false;
                    }
                }
            }
            else if (frenziedBlade)
            {
                CoinManager.instance.enemyLevel = other.transform.parent.GetComponent<Enemy>().level;
                other.transform.parent.GetComponent<Enemy>().playSound = true;
                other.transform.parent.GetComponent<Enemy>().Die();
                XPManager.instance.AddExperience();
                CoinManager.instance.AddEnemyCoins();
                Player_Particles.instance.EnableCoins();
                AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.coinsBattle);
                AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.enemyHit);
                Player_Particles.instance.Invoke("DisableCoins", 1);
                other.GetComponent<KillTrigger>().deathTrigger.enabled = false;
                other.enabled = false;
            }
            else if (sub_state != "Attack" && !frenziedBlade && other.transform.parent.name == "Golem" || !jumpAttack && !frenziedBlade && other.transform.parent.name == "Golem")
            {
                if (!protection && !invincible && !revive)
                {
                    stunned_multiplyer = 0;
                    if (GameManager.instance.activePlayer == "Sting")
                    {
                        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.playerGotHit);
                    }
                    else if (GameManager.instance.activePlayer == "Lioness")
                    {
                        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.lionessHit);
                    }
                    AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.playerDazed);
                    Player_Particles.instance.EnableStars();
                    fall_off_cliff = false;
                    state = "Dazed";
                    Player_Life.instance.StartCoroutine("PlayerHit");
                    Physics.IgnoreLayerCollision(9, 10, true);
                    StartCoroutine(ResetLayerCollision(3));
                    Player_Particles.instance.Invoke("DisableStars", 1);
                    other.GetComponent<KillTrigger>().deathTrigger.enabled = false;
                    other.enabled = false;
                }
            }
        }
    }

    /// <summary>
    /// Hitting a DeathWall while running sets lifeCount to 1 before calling PlayerHit, cancels any
    /// ground attack and Stuns the hero.
    /// </summary>
    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        if (hit.gameObject.tag == "DeathWall" && state == "Running")
        {
            stunned_multiplyer = 0;
            fall_off_cliff = false;
            if (GameManager.instance.activePlayer == "Sting")
            {
                AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.playerStumble);
            }
            else if (GameManager.instance.activePlayer == "Lioness")
            {
                AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.lionessHit);
            }
            Player_Life.instance.lifeCount = 1;
            Player_Life.instance.StartCoroutine("PlayerHit");
            if (sub_state == "Attack")
            {
                sub_state = "Grounded";
                meleeWeaponTrail.Emit = false;
                if (GameManager.instance.activePlayer == "Lioness")
                {
                    meleeWeaponTrail2.Emit = false;
                }
            }
            state = "Stunned";
        }
    }

    /// <summary>
    /// Turns collisions between layers 9 and 10 back on after time seconds, only if lives remain;
    /// with none left they stay ignored.
    /// </summary>
    public IEnumerator ResetLayerCollision(float time)
    {
        yield return new WaitForSeconds(time);
        if (Player_Life.instance.lifeCount > 0)
        {
            Physics.IgnoreLayerCollision(9, 10, false);
        }
    }

    /// <summary>
    /// Plays the landing sound and particles, hides the particles after time seconds and allows the
    /// next landing effect after another time seconds, so 0.5 gives a 1 second cycle.
    /// </summary>
    IEnumerator ResetStomp(float time)
    {
        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.playerStomp);
        Player_Particles.instance.EnableLand();
        yield return new WaitForSeconds(time);
        Player_Particles.instance.DisableLand();
        yield return new WaitForSeconds(time);
        resetStomp = true;
    }

    /// <summary>
    /// Lowers the camera for a tree slide and raises it back to height 1. In the tutorial it stays
    /// at -7 for 1 second and rises over 0.9 seconds.
    /// </summary>
    IEnumerator Slide()
    {
        if (GameManager.instance.tutorial)
        {
            Camera_FollowPlayer.instance.height = -7;
            yield return new WaitForSeconds(1);
            float t = 0;
            while (t < 0.9f)
            {
                Camera_FollowPlayer.instance.height = Mathf.Lerp(-7, 1, t / 0.9f);
                yield return null;
                t += Time.deltaTime;
            }
            Camera_FollowPlayer.instance.height = 1;
        }
        else
        {
            // Elsewhere the drop is -6, or -3 while invincible, and the hold shortens as speed
            // rises: below 45 it is 0.5 seconds, then 0.45, 0.40, 0.35 below the cap and 0.275 at
            // the cap. A speed of 52 waits 0.40 seconds; a speed above the cap matches no case and
            // does not wait.
            if (!invincible)
            {
                Camera_FollowPlayer.instance.height = -6;
            }
            else
            {
                Camera_FollowPlayer.instance.height = -3;
            }
            if (running_speed < 45)
            {
                yield return new WaitForSeconds(.5f);
            }
            else if (running_speed >= 45 && running_speed < 50)
            {
                yield return new WaitForSeconds(.45f);
            }
            else if (running_speed >= 50 && running_speed < 55)
            {
                yield return new WaitForSeconds(.40f);
            }
            else if (running_speed >= 55 && running_speed < running_speed_cap)
            {
                yield return new WaitForSeconds(.35f);
            }
            else if (running_speed == running_speed_cap)
            {
                yield return new WaitForSeconds(.275f);
            }
            // The blend reads t before adding the frame time, so the last frame stays just short
            // of 1; the assignment after the loop puts it at exactly 1.
            float t = 0;
            while (t < .50f)
            {
                if (!invincible)
                {
                    Camera_FollowPlayer.instance.height = Mathf.Lerp(-6, 1, t / .5f);
                }
                else
                {
                    Camera_FollowPlayer.instance.height = Mathf.Lerp(-3, 1, t / .5f);
                }
                yield return null;
                t += Time.deltaTime;
            }
            Camera_FollowPlayer.instance.height = 1;
        }
    }

    /// <summary>
    /// A slide lasts 0.9 seconds; the Slide sub-state of Update then restores the capsule.
    /// </summary>
    IEnumerator EndSlide()
    {
        yield return new WaitForSeconds(.90f);
        isSliding = false;
    }

    /// <summary>
    /// Moves the camera target and distance toward the framing chosen by caveTrigger over 2
    /// seconds, then snaps to it. Each frame blends from the current value by t / 2, so the
    /// remaining gap shrinks faster than linearly. caveTrigger is read every frame, so a later
    /// trigger can redirect a blend already running.
    /// </summary>
    IEnumerator CaveCamera()
    {
        Transform target = Camera_FollowPlayer.instance.target;
        for (float t = 0; t < 2f; t += Time.deltaTime)
        {
            if (caveTrigger == 1)
            {
                target.localPosition = Vector3.Lerp(target.localPosition, new Vector3(0, 2f, -1), t / 2);
                Camera_FollowPlayer.instance.distance = Mathf.Lerp(Camera_FollowPlayer.instance.distance, 10, t / 2);
            }
            else if (caveTrigger == 2)
            {
                target.localPosition = Vector3.Lerp(target.localPosition, new Vector3(0, 4, -1), t / 2);
                Camera_FollowPlayer.instance.distance = Mathf.Lerp(Camera_FollowPlayer.instance.distance, 20, t / 2);
            }
            yield return null;
        }
        if (caveTrigger == 1)
        {
            target.localPosition = new Vector3(0, 2f, -1);
            Camera_FollowPlayer.instance.distance = 10;
        }
        else if (caveTrigger == 2)
        {
            target.localPosition = new Vector3(0, 4, -1);
            Camera_FollowPlayer.instance.distance = 20;
        }
    }

    /// <summary>
    /// Plays the slam sound only if the hero is still Running and Grounded or attacking once the
    /// delay ends.
    /// </summary>
    IEnumerator GroundSlam(float time)
    {
        yield return new WaitForSeconds(time);
        if (state == "Running")
        {
            if (sub_state == "Attack" || sub_state == "Grounded")
            {
                AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.groundSlam);
            }
        }
    }

    /// <summary>
    /// Completes a pending turn. Outside forks the matching swipe completes a right or left turn,
    /// and invincibility or revive turn without one; either way the turn window must be open or the
    /// hero Stunned. Completion zeroes offsetx, clears tstate and sets didturn.
    /// </summary>
    void CheckCorners()
    {
        didturn = false;
        if (current_piece.type != TriggerState.turnLeftOrRight)
        {
            if (tstate == TriggerState.turnRight)
            {
                if (swiped_right && !invincible && !revive || invincible || revive)
                {
                    if (!canStun || state == "Stunned")
                    {
                        offsetx = 0;
                        tstate = TriggerState.none;
                        didturn = true;
                    }
                }
            }
            else if (tstate == TriggerState.turnLeft)
            {
                if (swiped_left && !invincible && !revive || invincible || revive)
                {
                    if (!canStun || state == "Stunned")
                    {
                        offsetx = 0;
                        tstate = TriggerState.none;
                        didturn = true;
                    }
                }
            }
        }
        // At a fork a left swipe, or invincibility or revive, keeps the straight path and hides
        // the first four pieces of the right branch, even outside the turn window. A right swipe
        // sets isTurningRight and node 1, and Update moves onto the right branch at the next node
        // reach. When invincible or reviving the left condition always holds.
        if (current_piece.type == TriggerState.turnLeftOrRight && tstate == TriggerState.turnLeftOrRight)
        {
            if (swiped_left && !invincible && !revive || invincible || revive)
            {
                if (!canStun || state == "Stunned")
                {
                    offsetx = 0;
                    tstate = TriggerState.none;
                    didturn = true;
                }
                PiecePrefab p = current_piece.NextPathRight.GetComponent<PiecePrefab>();
                for (int y = 0; y < 4; y++)
                {
                    p.gameObject.SetActive(false);
                    if (p.NextPath != null)
                        p = p.NextPath.GetComponent<PiecePrefab>();
                } 
            }
            if (swiped_right && !invincible && !revive)
            {
                if (!canStun || state == "Stunned")
                {
                    offsetx = 0;
                    tstate = TriggerState.none;
                    didturn = true;
                }
                isTurningRight = true;
                node = 1;
            }
        }
    }

    /// <summary>
    /// Runs the whole frame. When the track is not frozen it ramps speed, runs the state machine,
    /// steers along the current piece and advances pieces, or rebuilds the track when current_piece
    /// is null. When frozen only a Dead hero is handled.
    /// </summary>
    void Update()
    {
        if (!TrackPool.instance.Frozen)
        {
            if (current_piece != null)
            {
                if (canTrackSpeed)
                {
                    if (!GameManager.instance.nightmareMode)
                    {
                        if (running_speed < running_speed_cap)
                        {
                            running_speed += Time.deltaTime * 0.15f;
                        }
                        else
                        {
                            running_speed = running_speed_cap;
                        }
                    }
                    else
                    {
                        running_speed = running_speed_cap;
                    }
                }

                // Running is the only state that reads sub_state, jumps and moves with jump_speed.
                if (state == "Running")
                {
                    if (sub_state == "Grounded")
                    {
                        // CheckCorners runs before the jump test so didturn can block a jump in
                        // the frame of a turn.
                        CheckCorners();
                        stunned_multiplyer = 1;
                        if (!frenziedBlade)
                        {
                            if (GameManager.instance.activePlayer == "Sting")
                            {
                                sting.CrossFade("Run");
                            }
                            else if (GameManager.instance.activePlayer == "Lioness")
                            {
                                lioness.CrossFade("L_Run");
                            }
                        }
                        else
                        {
                            // The frenzied blade replays the super attack every grounded frame and
                            // keeps red trails on.
                            if (GameManager.instance.activePlayer == "Sting")
                            {
                                sting.Play("Super360Attack");
                            }
                            else if (GameManager.instance.activePlayer == "Lioness")
                            {
                                lioness.Play("L_SuperAttack");
                            }
                            meleeWeaponTrail.Emit = true;
                            meleeWeaponTrail._colors = new Color[1] { Color.red };
                            if (GameManager.instance.activePlayer == "Lioness")
                            {
                                meleeWeaponTrail2.Emit = true;
                                meleeWeaponTrail2._colors = new Color[1] { Color.red};
                            }
                        }

                        // A jump needs an up swipe this frame, ground contact, no turn this frame
                        // and canJump.
                        if (swiped_up && character_controller.isGrounded && !didturn && canJump)
                        {
                            jump_speed = jump_base;
                            if (!frenziedBlade)
                            {
                                if (GameManager.instance.activePlayer == "Sting")
                                {
                                    sting.Play("Jump");
                                }
                                else if (GameManager.instance.activePlayer == "Lioness")
                                {
                                    lioness.Play("L_Jump");
                                }
                            }
                            else
                            {
                                if (GameManager.instance.activePlayer == "Sting")
                                {
                                    sting.Play("Super360Attack");
                                }
                                else if (GameManager.instance.activePlayer == "Lioness")
                                {
                                    lioness.Play("L_SuperAttack");
                                }
                            }
                            if (GameManager.instance.activePlayer == "Sting")
                            {
                                AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.jumpSound);
                            }
                            else if (GameManager.instance.activePlayer == "Lioness")
                            {
                                AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.lionessJump);
                            }
                            sub_state = "Jump";
                        }
                    }
                    else if (sub_state == "Attack")
                    {
                        CheckCorners();
                        // Trails are white for normal attacks; while CoinManager.instance.thief is
                        // set they keep their current colors.
                        if (!CoinManager.instance.thief)
                        {
                            meleeWeaponTrail._colors = new Color[1] { Color.white };
                            if (GameManager.instance.activePlayer == "Lioness")
                            {
                                meleeWeaponTrail2._colors = new Color[1] { Color.white };
                            }
                        }
                        meleeWeaponTrail.Emit = true;
                        if (GameManager.instance.activePlayer == "Lioness")
                        {
                            meleeWeaponTrail2.Emit = true;
                        }

                        // The attack ends as soon as no clip is playing; this relies on the attack
                        // clips stopping by themselves.
                        if (GameManager.instance.activePlayer == "Sting")
                        {
                            if (!sting.isPlaying)
                            {
                                meleeWeaponTrail.Emit = false;
                                sub_state = "Grounded";
                            }
                        }
                        else if (GameManager.instance.activePlayer == "Lioness")
                        {
                            if (!lioness.isPlaying)
                            {
                                meleeWeaponTrail.Emit = false;
                                meleeWeaponTrail2.Emit = false;
                                sub_state = "Grounded";
                            }
                        }

                        if (swiped_up && character_controller.isGrounded && !didturn && canJump)
                        {
                            jump_speed = jump_base;
                            if (!frenziedBlade)
                            {
                                if (GameManager.instance.activePlayer == "Sting")
                                {
                                    sting.Play("Jump");
                                }
                                else if (GameManager.instance.activePlayer == "Lioness")
                                {
                                    lioness.Play("L_Jump");
                                }
                            }
                            else
                            {
                                if (GameManager.instance.activePlayer == "Sting")
                                {
                                    sting.Play("Super360Attack");
                                }
                                else if (GameManager.instance.activePlayer == "Lioness")
                                {
                                    lioness.Play("L_SuperAttack");
                                }
                            }
                            // Jumping out of an attack stops the trails, since the Attack branch
                            // no longer runs.
                            meleeWeaponTrail.Emit = false;
                            if (GameManager.instance.activePlayer == "Sting")
                            {
                                AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.jumpSound);
                            }
                            else if (GameManager.instance.activePlayer == "Lioness")
                            {
                                AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.lionessJump);
                                meleeWeaponTrail2.Emit = false;
                            }
                            sub_state = "Jump";
                        }
                    }
                    else if (sub_state == "Jump")
                    {
                        // In the air jumping stays off, turns can complete and airtime builds up
                        // for a jump attack.
                        if (!character_controller.isGrounded)
                        {
                            canJump = false;
                            stunned_multiplyer = 1;
                            CheckCorners();
                            if (canAttackJump)
                            {
                                attackTimer += Time.deltaTime;
                            }
                        }
                        else
                        {
                            // On landing a stomp effect plays once, the jump speed is zeroed and
                            // the jump comes back unless canDisableJump is set.
                            if (resetStomp)
                            {
                                StartCoroutine(ResetStomp(0.5f));
                                resetStomp = false;
                            }
                            jump_speed = 0;
                            // The airtime count starts again with each jump.
                            attackTimer = 0;
                            if (!canDisableJump)
                            {
                                canJump = true;
                            }
                            // A landed jump attack keeps the Jump sub-state until its clip
                            // finishes, so the weapon trail does not cut off early. Landing
                            // without one (or after a parried one) opens jump attacks again.
                            if (!jumpAttack)
                            {
                                canAttackJump = true;
                                sub_state = "Grounded";
                            }
                            else if (GameManager.instance.activePlayer == "Sting")
                            {
                                if (jumpAttack && !sting.isPlaying)
                                {
                                    canAttackJump = true;
                                    meleeWeaponTrail.Emit = false;
                                    if (GameManager.instance.activePlayer == "Lioness")
                                    {
                                        meleeWeaponTrail2.Emit = false;
                                    }
                                    jumpAttack = false;
                                    sub_state = "Grounded";
                                }
                            }
                            else if (GameManager.instance.activePlayer == "Lioness")
                            {
                                if (jumpAttack && !lioness.isPlaying)
                                {
                                    canAttackJump = true;
                                    meleeWeaponTrail.Emit = false;
                                    if (GameManager.instance.activePlayer == "Lioness")
                                    {
                                        meleeWeaponTrail2.Emit = false;
                                    }
                                    jumpAttack = false;
                                    sub_state = "Grounded";
                                }
                            }
                        }
                        // Runs both in the air and on the ground, so after landing jump_speed
                        // holds one frame of negative gravity until the next jump sets it again.
                        jump_speed -= Time.deltaTime * gravity;
                    }
                    else if (sub_state == "Slide")
                    {
                        stunned_multiplyer = 1;
                        // Jumping out of a slide needs isSliding still true and restores the full
                        // capsule before the Jump sub-state.
                        if (isSliding && swiped_up && character_controller.isGrounded && !didturn && canJump)
                        {
                            jump_speed = jump_base;
                            if (!frenziedBlade)
                            {
                                if (GameManager.instance.activePlayer == "Sting")
                                {
                                    sting.Play("Jump");
                                }
                                else if (GameManager.instance.activePlayer == "Lioness")
                                {
                                    lioness.Play("L_Jump");
                                }
                            }
                            else
                            {
                                if (GameManager.instance.activePlayer == "Sting")
                                {
                                    sting.Play("Super360Attack");
                                }
                                else if (GameManager.instance.activePlayer == "Lioness")
                                {
                                    lioness.Play("L_SuperAttack");
                                }
                            }
                            if (GameManager.instance.activePlayer == "Sting")
                            {
                                AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.jumpSound);
                            }
                            else if (GameManager.instance.activePlayer == "Lioness")
                            {
                                AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.lionessJump);
                            }
                            character_controller.height = 2;
                            character_controller.center = new Vector3(0, 1, 0);
                            sub_state = "Jump";
                        }
                        CheckCorners();
                        // When EndSlide has cleared isSliding, the slide ends with the full
                        // capsule.
                        if (!isSliding)
                        {
                            character_controller.height = 2;
                            character_controller.center = new Vector3(0, 1, 0);
                            sub_state = "Grounded";
                        }
                    }
                    // While invincible and not ending, forward speed ignores stunned_multiplyer;
                    // vertical speed is jump_speed minus gravity as in the other branch.
                    if (invincible && !endInvincible)
                    {
                        character_controller.Move((_transform.forward * running_speed * Time.deltaTime) + (-_transform.up * gravity * Time.deltaTime) + (_transform.up * jump_speed * Time.deltaTime));
                    }
                    else
                    {
                        character_controller.Move((_transform.forward * running_speed * Time.deltaTime) * stunned_multiplyer + (-_transform.up * gravity * Time.deltaTime) + (_transform.up * jump_speed * Time.deltaTime));
                    }
                    if (!inTurn)
                    {
                        canTilt = true;
                    }
                    else
                    {
                        canTilt = false;
                    }
                }
                else if (state == "Idle")
                {
                    canTilt = false;
                    if (GameManager.instance.activePlayer == "Sting")
                    {
                        sting.CrossFade("Idle", 0.1f);
                    }
                    else if (GameManager.instance.activePlayer == "Lioness")
                    {
                        lioness.CrossFade("L_BattleIdle", 0.1f);
                    }
                    tstate = TriggerState.none;
                }
                else if (state == "IntroForward")
                {
                    canTilt = false;
                    if (GameManager.instance.activePlayer == "Sting")
                    {
                        sting.CrossFade("Run");
                    }
                    else if (GameManager.instance.activePlayer == "Lioness")
                    {
                        lioness.CrossFade("L_Run");
                    }
                    character_controller.Move((_transform.forward * running_speed * Time.deltaTime) + (-_transform.up * gravity * Time.deltaTime));
                }
                else if (state == "Stunned")
                {
                    canTilt = false;
                    DisableTap();
                    CheckCorners();
                    if (Player_Life.instance.lifeCount >= 1)
                    {
                        if (GameManager.instance.activePlayer == "Sting")
                        {
                            sting["WallSmash"].speed = stunned_multiplyer;
                        }
                        else if (GameManager.instance.activePlayer == "Lioness")
                        {
                            lioness["L_SmashIntoWall"].speed = stunned_multiplyer;
                        }
                    }
                    else
                    {
                        if (GameManager.instance.activePlayer == "Sting")
                        {
                            sting["WallSmash"].speed = 0.5f;
                        }
                        else if (GameManager.instance.activePlayer == "Lioness")
                        {
                            lioness["L_SmashIntoWall"].speed = 0.5f;
                        }
                    }
                    if (GameManager.instance.activePlayer == "Sting")
                    {
                        sting.Play("WallSmash");
                    }
                    else if (GameManager.instance.activePlayer == "Lioness")
                    {
                        lioness.Play("L_SmashIntoWall");
                    }
                    // From 0 at the hit, this reaches 1 after one second of frames, which ends the
                    // stun.
                    stunned_multiplyer += Time.deltaTime;
                    if (stunned_multiplyer >= 1 && Player_Life.instance.lifeCount >= 1)
                    {
                        EnableTap();
                        if (sub_state != "Jump")
                        {
                            // A stun met while sliding gives back the full 2-unit capsule.
                            character_controller.height = 2;
                            character_controller.center = new Vector3(0, 1, 0);
                            sub_state = "Grounded";
                        }
                        else
                        {
                            jumpAttack = false;
                        }
                        state = "Running";
                    }
                    character_controller.Move((_transform.forward * running_speed * Time.deltaTime) * 0 + (-_transform.up * gravity * Time.deltaTime));
                }
                else if (state == "Dazed")
                {
                    canTilt = false;
                    DisableTap();
                    if (GameManager.instance.activePlayer == "Sting")
                    {
                        sting.Play("Stunned");
                    }
                    else if (GameManager.instance.activePlayer == "Lioness")
                    {
                        lioness.Play("L_Stunned");
                    }
                    stunned_multiplyer += Time.deltaTime;
                    if (stunned_multiplyer >= 1 && Player_Life.instance.lifeCount >= 1)
                    {
                        EnableTap();
                        state = "Running";
                    }
                }
                else if (state == "Parried")
                {
                    canTilt = false;
                    DisableTap();
                    stunned_multiplyer += Time.deltaTime;
                    if (stunned_multiplyer >= .5f && Player_Life.instance.lifeCount >= 1)
                    {
                        if (character_controller.isGrounded)
                        {
                            // A jump attack parried as the hero landed ends here too.
                            jumpAttack = false;
                            canAttackJump = true;
                            EnableTap();
                            state = "Running";
                            sub_state = "Grounded";
                        }
                        else
                        {
                            jumpAttack = false;
                            EnableTap();
                            sub_state = "Jump";
                            state = "Running";
                        }
                    }
                }
                else if (state == "RopeSwing")
                {
                    canTilt = false;
                }
                else if (state == "Hub")
                {
                    canTilt = false;
                    character_controller.Move((_transform.forward * 30f * Time.deltaTime) * stunned_multiplyer + (-_transform.up * gravity * Time.deltaTime) + (_transform.up * jump_speed * Time.deltaTime));
                }

                // While node is a valid index the hero steers along the piece; once it passes the
                // last point the else branch moves to the next piece.
                if (current_piece.PathCurvedFinal.Count > node)
                {
                    // The offset comes off before steering so the look direction is computed from
                    // the centre line, and goes back on afterwards.
                    _transform.position -= (_transform.right * offsetx);
                    if (state != "Dead")
                    {
                        if (canTilt)
                        {
                            // Tilt adds accelerometer x times frame time times sensitivity times
                            // 60. With sensitivity 0.4, a tilt of 0.5 and a 1/60 second frame this
                            // adds 0.2 per frame, clamped to plus or minus 2, or 3 on level 5.
                            offsetx += Input.acceleration.x * Time.deltaTime * (sensitivity * 2 * 30);
                            if (TrackPool.instance.RealLevel != 5)
                            {
                                offsetx = Mathf.Clamp(offsetx, -2, 2);
                            }
                            else 
                            {
                                offsetx = Mathf.Clamp(offsetx, -3, 3);
                            }
                        }
                    }

                    // Smooth steering applies while Running or Stunned with no pending turn
                    // outside a turn zone, and always in Hub; it turns toward the next point in
                    // the horizontal plane only.
                    if (state == "Running" && tstate == TriggerState.none && !inTurn || state == "Hub" || state == "Running" && tstate == TriggerState.postTurn && !inTurn || state == "Stunned" && tstate == TriggerState.none || state == "Stunned" && tstate == TriggerState.postTurn)
                    {
                        Quaternion Start = _transform.rotation;
                        Vector3 targetPostition = new Vector3(current_piece.PathCurvedFinal[node].x, _transform.position.y, current_piece.PathCurvedFinal[node].z) - _transform.position;
                        Quaternion End = Quaternion.LookRotation(targetPostition);
                        _transform.rotation = Quaternion.Slerp(Start, End, rotation_speed * Time.deltaTime);
                    }
                    else if (state == "RopeSwing"  || state == "Running" && inTurn && tstate == TriggerState.none)
                        _transform.LookAt(new Vector3(current_piece.PathCurvedFinal[node].x, _transform.position.y, current_piece.PathCurvedFinal[node].z));
                    
                    _transform.position += (_transform.right * offsetx);

                    if (state == "Running" || state == "Stunned" || state == "IntroForward" || state == "Hub")
                    {
                        // Squared distance in the horizontal plane, so height does not matter for
                        // reaching a point.
                        var dist = (new Vector2(_transform.position.x, _transform.position.z) - new Vector2(current_piece.PathCurvedFinal[node].x, current_piece.PathCurvedFinal[node].z)).sqrMagnitude;
                        // Outside a turn the limit scales with frame distance: radius 5, speed 30
                        // and a 1/60 second frame give 25 * 0.5 = 12.5, about 3.5 units. Inside a
                        // turn it is 2 * speed * deltaTime, so the same frame gives 1, one unit.
                        if (dist < path_point_radius * path_point_radius * Time.deltaTime * running_speed && !inTurn || (dist < 2 * running_speed * Time.deltaTime && inTurn))
                        {
                            node++;
                            // A pending right turn leaves the straight path: node restarts, the
                            // next six straight pieces are hidden and the right branch becomes
                            // current; the pool's current level is synced to the real one with its
                            // time length reset.
                            if (isTurningRight)
                            {
                                node = 0;
                                PiecePrefab p = current_piece.NextPath.GetComponent<PiecePrefab>();
                                for (int y = 0; y < 6; y++)
                                {
                                    p.gameObject.SetActive(false);
                                    if (p.NextPath != null)
                                        p = p.NextPath.GetComponent<PiecePrefab>();
                                }
                                current_piece = current_piece.NextPathRight.GetComponent<PiecePrefab>();
                                if (TrackPool.instance.CurrentLevel != TrackPool.instance.RealLevel)
                                {
                                    TrackPool.instance.CurrentLevel = TrackPool.instance.RealLevel;
                                    TrackPool.instance.CurrentTime = TrackPool.instance.Levels[TrackPool.instance.CurrentLevel].TimeLength;
                                }
                                isTurningRight = false;
                            }
                        }
                    }
                }
                else
                {
                    // Past the last point: with no link yet, a new piece is taken from the pool
                    // and linked onward; otherwise the hero moves to NextPath and links are filled
                    // in up to five pieces ahead, stopping where the pool returns none.
                    node = 0;
                    if (current_piece.NextPath == null)
                    {
                        current_piece = TrackPool.instance.GetNextPiece(current_piece, false);
                        current_piece.NextPath = TrackPool.instance.GetNextPiece(current_piece, false).transform;
                    }
                    else
                    {
                        current_piece = current_piece.NextPath.GetComponent<PiecePrefab>();
                        PiecePrefab p = current_piece;
                        for (int y = 0; y < 5; y++)
                        {
                            if (p.NextPath == null)
                            {
                                PiecePrefab next = TrackPool.instance.GetNextPiece(p, false);
                                if (next != null)
                                {
                                    p.NextPath = next.transform;
                                }
                            }
                            if (p.NextPath != null)
                            {
                                p = p.NextPath.GetComponent<PiecePrefab>();
                            }
                        }
                    }
                }

                // Swipes are used for this frame only, so a swipe not acted on now is dropped.
                swiped_right = false;
                swiped_left = false;
                swiped_up = false;
                swiped_down = false;
            }
            else
            {
                // With no piece, the track is rebuilt from scratch: the pool resets, every
                // coroutine on this component stops, turn, offset and jump state clear, and the
                // hero is placed one unit above the start node facing forward.
                TrackPool.instance.Reset();
                StopAllCoroutines();
                tstate = TriggerState.none;
                offsetx = 0;
                jump_speed = 0;

                current_piece = TrackPool.instance.GetStartPiece(new Vector3(0, 2f, -125f));
                _transform.position = current_piece.StartNode.transform.position + new Vector3(0, 1, 0);
                _transform.rotation = Quaternion.identity;
                current_piece.NextPath = TrackPool.instance.GetNextPiece(current_piece, false).transform;

                // Links the next three pieces so path following has pieces ahead from the first
                // frame.
                PiecePrefab p = current_piece;
                for (int y = 0; y < 3; y++)
                {
                    if (p.NextPath == null)
                        p.NextPath = TrackPool.instance.GetNextPiece(p, false).transform;
                    p = p.NextPath.GetComponent<PiecePrefab>();
                }
            }
        }
        else
        {
            // While frozen only a Dead hero is handled: after a cliff fall it keeps moving forward
            // and down at 25, without tilt, turn or jump state.
            if (state == "Dead")
            {
                canTilt = false;
                if (fall_off_cliff)
                    character_controller.Move((_transform.forward * running_speed * Time.deltaTime) + (-_transform.up * 25f * Time.deltaTime));
                tstate = TriggerState.none;
                jump_speed = 0;
            }
        }
    }
}
