/*
 * Controls the player character for one level and its end screens. Awake finds the HUD, result
 * labels and power buttons by scene name and resets the many public static fields that hold
 * movement and power state, since statics keep their values across scene loads. FixedUpdate runs a
 * state machine keyed on the moveType string: it plays out climb, jump, land, fall and die
 * sequences, raises speedStep unless the mouse is held outside the power-button box or the player
 * is blocked, and then moves the root transform. Once finished is set it plays the end animation,
 * opens the completion panel, calls LevelComplete to score the level and save badges in
 * PlayerPrefs, and counts the totals up on screen. Update expires timed powers through their
 * Deactivate methods and fades their effect objects, while the ButtonPower methods, wired as UI
 * callbacks in Awake, fire each equipped power once.
 */
using UnityEngine;

[System.Serializable]
public class CharController : MonoBehaviour {

	/// <summary>
	/// Footstep clips come in left/right pairs per world; Awake copies the pair whose world name
	/// appears in the selected level name into stepLeft and stepRight, which FixedUpdate plays on
	/// landings, climbs and walk cycles.
	/// </summary>
	public AudioClip stepSnowLeft;
	public AudioClip stepSnowRight;
	public AudioClip stepForestLeft;
	public AudioClip stepForestRight;
	public AudioClip stepRuinsLeft;
	public AudioClip stepRuinsRight;
	public AudioClip stepLavaLeft;
	public AudioClip stepLavaRight;
	public AudioClip miniPowerClip;
	public AudioClip playerFallClip;
	public AudioClip levelCompleteClip;
	public AudioClip levelFailedClip;
	/// <summary>
	/// Static handles on the three power-slot button objects; a slot's object is destroyed in Awake
	/// when its PlayerPrefs slot holds "none", or in FixedUpdate once its cooldown sprite stops
	/// animating after use.
	/// </summary>
	public static GameObject btnPower1Prefab;
	public static GameObject btnPower2Prefab;
	public static GameObject btnPower3Prefab;
	
	/// <summary>
	/// Seconds since level load at completion, rounded to one decimal in LevelComplete; CheckTime
	/// and the best-time record both read it, so it must be set before they run.
	/// </summary>
	private float completeTime;
	private GameObject uiCamera;
	private Camera cameraInst;
	private GameObject healthBar;
	/// <summary>
	/// Current hit points. Awake loads the maximum from the PlayerPrefs key "health", and every bar
	/// ratio divides by that same stored value, so full health is a ratio of 1. FixedUpdate turns a
	/// value of zero or below into death or a fall.
	/// </summary>
	public static float health;
	/// <summary>
	/// Horizontal speed in units per second, recomputed each fixed step as (speedModifier +
	/// baseSpeed) × speedStep and forced to 0 while blocked.
	/// </summary>
	private float speed = 0;
	private float animSpeed = 1.0f;
	private int buttonPos;
	/// <summary>
	/// Each power timer holds the absolute Time.time at which the power ends, or 0 while it is off;
	/// Update compares Time.time against it and the Deactivate methods reset it to 0.
	/// </summary>
	public static float timerShield;
	public static float timerSpeed;
	public static float timerSlowmo;
	public static float timerAirwalk;
	public static float timerMini;
	public static bool activeXPBoost = false;
	/// <summary>
	/// Set when a slot's button fires, so each slot can be used only once per level; Awake clears
	/// them.
	/// </summary>
	public static bool power1Used = false;
	public static bool power2Used = false;
	public static bool power3Used = false;
	/// <summary>
	/// Cooldown sprites drawn over the power buttons; hidden in Awake and shown when a slot fires.
	/// FixedUpdate destroys the slot button once its sprite stops animating.
	/// </summary>
	public static PackedSprite btnPowerTimer1Obj;
	public static PackedSprite btnPowerTimer2Obj;
	public static PackedSprite btnPowerTimer3Obj;
	private float FADE_TIME = 0.1f;
	/// <summary>
	/// Seconds between one-step changes of speedStep when accelerating and braking; both are
	/// multiplied by groundFriction when a countdown reloads. With friction 1, going from 0 to the
	/// maximum of 5 takes about 5 × 0.07 = 0.35 s and stopping again about 5 × 0.05 = 0.25 s.
	/// </summary>
	private float DELAY_START = 0.07f;
	private float DELAY_STOP = 0.05f;
	/// <summary>
	/// Countdowns toward the next speedStep change; each ticks only in its own branch of
	/// FixedUpdate, so it keeps its partial progress while the other direction is active.
	/// </summary>
	private float delayTimerStop;
	private float delayTimerStart;
	private SpriteText levelFailedLabel;
	private SpriteText levelCompleteLabel;
	private SpriteText levelCompleteLabel1;
	private SpriteText levelCompleteLabel2;
	private SpriteText levelCompleteLabel3;
	private SpriteText levelFailedLabel1;
	public static SpriteText levelPausedLabel;
	public static Transform playerTransform;
	public static UIProgressBar healthInst;
	public static float speedStep;
	public static float speedStepMax = 5;
	/// <summary>
	/// deltaX and deltaZ are the sine and cosine of the heading yaw, so yaw 0 moves along +Z and
	/// yaw 90 along +X. deltaY is the vertical offset per fixed step: while it is exactly 0
	/// FixedUpdate moves horizontally, and once its size exceeds 0.002 it moves vertically instead.
	/// </summary>
	public static float deltaX;
	public static float deltaZ;
	public static float deltaY;
	public static bool pathOnly = false;

	/// <summary>
	/// Movement state read by FixedUpdate: walk and run accelerate and brake; fall, land, die,
	/// slope, none and the climb and jump states each have their own branch; and diecatch makes
	/// GameOver keep the current animation. Awake resets it to walk.
	/// </summary>
	public static string moveType = "walk";
	/// <summary>
	/// Turn requests; while one is set, FixedUpdate calls the matching Turn method every fixed
	/// step, and that method clears the flag when the heading reaches its target.
	/// </summary>
	public static bool turningLeft = false;
	public static bool turningRight = false;
	public static bool turningUp = false;
	public static bool turningDown = false;
	public static bool moveFinished = false;
	public static bool justFinished = false;
	public static bool movedPlayer = false;
	/// <summary>
	/// Either flag makes FixedUpdate take the braking branch and zeroes speed and speedStep in the
	/// same step.
	/// </summary>
	public static bool blocked = false;
	public static bool hardBlocked = false;
	/// <summary>
	/// End-of-level flags, used in order: finished starts the end animation, endFinished marks it
	/// started, and halt is set once the completion panel is filled so that block runs only once.
	/// dead stops normal movement.
	/// </summary>
	public static bool dead = false;
	public static bool finished = false;
	public static bool endFinished = false;
	public static bool halt = false;
	/// <summary>
	/// Fade-out flags: each is set when an effect starts or stops and cleared by Update once the
	/// effect's animation has finished. Update checks them in one else-if chain, so only the first
	/// pending flag is served in a given frame.
	/// </summary>
	public static bool deactivatingShield = false;
	public static bool deactivatingShockwave = false;
	public static bool deactivatingSlowmo = false;
	public static bool deactivatingHealth = false;
	public static bool deactivatingWings = false;
	public static bool flappingWings = false;
	public static bool activatingMini = false;
	public static bool deactivatingMini = false;
	/// <summary>
	/// Score and acorn reward computed in LevelComplete; the count-up phase of FixedUpdate lerps
	/// xpLerp and acornLerp from 0 toward them.
	/// </summary>
	private float xp;
	private float power;
	private float lvlPar = 0;
	private int xpLerp = 0;
	private int acornLerp = 0;
	private int powerLerp = 0;
	/// <summary>
	/// Progress of that count-up, raised by 0.01 each fixed step while below 1.01, so about 101
	/// steps; Mathf.Lerp clamps its factor, so the last step shows the full totals.
	/// </summary>
	private float lerpCount = 0.0f;
	/// <summary>
	/// Level number within its world, 1 to 10, derived in Start from the global InitLevel.level and
	/// used in labels and in PlayerPrefs badge keys.
	/// </summary>
	public static int lvlNum;

	public static string standardMove = "walk";
	/// <summary>
	/// Heading the turn methods expect the turn to start from: TurnUp and TurnDown act only when it
	/// is 0 or 180, TurnLeft and TurnRight only when it is 90 or 270.
	/// </summary>
	public static int startRot = 0;

	public static int playerHits = 0;
	/// <summary>
	/// Multiplier on both speedStep delays; any value other than 1 also pins the movement animation
	/// rate to 1.
	/// </summary>
	public static int groundFriction = 1;
	public static float speedModifier = 0.0f;
	/// <summary>
	/// Base speed; Awake replaces this 0.5 with the PlayerPrefs value "speed".
	/// </summary>
	private float baseSpeed = 0.5f;
	public static float enemySpeedModifier = 1.0f;
	/// <summary>
	/// Damage factor: 1 − PowersClass.shieldPower while a shield is on and 1 otherwise.
	/// </summary>
	public static float dmgModifier = 1.0f;
	/// <summary>
	/// Number of timed powers running: shield, speed, slowmo, airwalk and a first mini activation
	/// each add 1 and each Deactivate subtracts 1. Update checks the expiry timers only while it is
	/// above 0.
	/// </summary>
	public static int activePower = 0;
	private UIButton btnPower1;
	private UIButton btnPower2;
	private UIButton btnPower3;
	/// <summary>
	/// Name of a power-up found in this level, or "none"; when it is set, CheckPower saves the
	/// level's power badge and "&lt;name&gt;_found".
	/// </summary>
	public static string powerupString = "none";
	
	
	/// <summary>
	/// Time.time when each slot fired, or 0; a positive value means FixedUpdate is waiting for that
	/// slot's cooldown sprite to finish before destroying the button. btnTimers counts how many are
	/// waiting.
	/// </summary>
	private float btnPowerTimer1 = 0.0f;
	private float btnPowerTimer2 = 0.0f;
	private float btnPowerTimer3 = 0.0f;
	private int btnTimers = 0;
	private ParticleEmitter playerBreath;
	/// <summary>
	/// Next timeSinceLevelLoad at which the snow breath particles emit; Awake sets it to 1 s after
	/// load and each puff advances it by 0.9 s.
	/// </summary>
	private float breathTime = 0.0f;

	public static float animationSpeed = 0.0f;
	public static float slopeSpeed = 0.0f;
	/// <summary>
	/// Conveyor offsets added to X and Z on each fixed step of horizontal movement; unlike speed
	/// they are not multiplied by deltaTime, so they are distances per step.
	/// </summary>
	public static float beltSpeedX = 0.0f;
	public static float beltSpeedZ = 0.0f;
	private AudioClip stepLeft;
	private AudioClip stepRight;
	public static Vector3 startAnimTransform;
	private GameObject levelIconPower;
	private GameObject levelIconDone;
	private GameObject levelIconHeart;
	private GameObject levelIconTime;
	private GameObject levelIconStar;
	private GameObject levelIconPowerGrey;
	/// <summary>
	/// miniLerp is the uniform scale being applied, equal to miniLerpCount clamped to 0..1. The
	/// count runs from 1 down to 0.5 while mini starts and from 0.5 up to 2 while it ends.
	/// </summary>
	private float miniLerp = 0.0f;
	private float miniLerpCount = 0.0f;
	/// <summary>
	/// Extra movement animation rate while mini is active (0.5); it enters the animation speed
	/// formula but not speed.
	/// </summary>
	public static float miniSpeedModifier = 0.0f;

	public static string catapultPath = "";
	public static GameObject worldMusic;
    private GameObject instObj;
    public static UIPanelManager panelMgr;
    private GameObject panelLevelComplete;
    private SpriteText[] levelCompleteBadgeText;
    private SpriteText[] newBadgeText;
    /// <summary>
    /// Acorns collected into the stash this level, added to the saved totals in LevelComplete.
    /// acornStashCounter is how many entries of acornStashTag are filled; LevelComplete marks each
    /// of those PlayerPrefs keys "yes", and the array holds 4.
    /// </summary>
    public static int acornStash;
    public static int acornStashCounter;
    private string stashString;
    public static string[] acornStashTag;
    /// <summary>
    /// Sign of the ±0.001 vertical jitter applied while a climb animation runs; it flips every
    /// fixed step, so the offsets cancel every two steps.
    /// </summary>
    private int signMod = 1;
    /// <summary>
    /// Flags read by CheckDanger and CheckHidden at completion to record this level's danger or
    /// hidden area.
    /// </summary>
    public static bool pathDanger = false;
    public static bool foundHidden = false;
    public static string worldString;

    /// <summary>
    /// Screen-space box around the power buttons, in pixels: [0] top y, [1] left x, [2] right x,
    /// [3] bottom y. A mouse press inside it does not count as a stop press.
    /// </summary>
    private int[] boxCorners;

	/// <summary>
	/// Runs before Start and the update loops: finds every scene object this class uses by name,
	/// then resets all static state. GameObject.Find returns null when no object has that name,
	/// which makes the following GetComponent call throw, so each of these names must exist in the
	/// scene.
	/// </summary>
	public void Awake() {
		levelCompleteBadgeText = new SpriteText[5];
		newBadgeText = new SpriteText[5];
        acornStashTag = new string[4];

		// The level name is matched by substring against each of the four worlds; it needs to
		// contain one of them, because later code plays stepLeft and stops worldMusic.
		if( MainMenu.selectedLevelText.IndexOf("Snow") != -1 ){
			stepLeft = stepSnowLeft;
			stepRight = stepSnowRight;
			worldMusic = GameObject.Find("Snow_Music");
		}
		if( MainMenu.selectedLevelText.IndexOf("Forest") != -1 ){
			stepLeft = stepForestLeft;
			stepRight = stepForestRight;
			worldMusic = GameObject.Find("Forest_Music");
		}
		if( MainMenu.selectedLevelText.IndexOf("Ruins") != -1 ){
			stepLeft = stepRuinsLeft;
			stepRight = stepRuinsRight;
			worldMusic = GameObject.Find("Ruins_Music");
		}
		if( MainMenu.selectedLevelText.IndexOf("Lava") != -1 ){
			stepLeft = stepLavaLeft;
			stepRight = stepLavaRight;
			worldMusic = GameObject.Find("Lava_Music");
		}

		panelMgr = GameObject.Find("PanelManager").GetComponent("UIPanelManager") as UIPanelManager;
        panelLevelComplete = GameObject.Find("PanelLevelComplete");

		playerBreath = GameObject.Find("Player_Breath").GetComponent("EllipsoidParticleEmitter") as ParticleEmitter;

		levelPausedLabel = GameObject.Find("PauseLabel").GetComponent("SpriteText") as SpriteText;
		levelFailedLabel = GameObject.Find("LevelFailedLabel1").GetComponent("SpriteText") as SpriteText;
		levelCompleteLabel = GameObject.Find("LevelCompleteLabel").GetComponent("SpriteText") as SpriteText;
		levelCompleteLabel1 = GameObject.Find("LevelCompleteBadges").GetComponent("SpriteText") as SpriteText;
		levelCompleteLabel2 = GameObject.Find("LevelCompleteScoreLabel").GetComponent("SpriteText") as SpriteText;
		levelCompleteLabel3 = GameObject.Find("LevelCompleteAcornsLabel").GetComponent("SpriteText") as SpriteText;
		levelCompleteBadgeText[0] = GameObject.Find("LevelCompleteLabel10").GetComponent("SpriteText") as SpriteText;
		levelCompleteBadgeText[1] = GameObject.Find("LevelCompleteLabel11").GetComponent("SpriteText") as SpriteText;
		levelCompleteBadgeText[2] = GameObject.Find("LevelCompleteLabel12").GetComponent("SpriteText") as SpriteText;
		levelCompleteBadgeText[3] = GameObject.Find("LevelCompleteLabel13").GetComponent("SpriteText") as SpriteText;
		levelCompleteBadgeText[4] = GameObject.Find("LevelCompleteLabel14").GetComponent("SpriteText") as SpriteText;
		newBadgeText[0] = GameObject.Find("LabelNew0").GetComponent("SpriteText") as SpriteText;
		newBadgeText[1] = GameObject.Find("LabelNew1").GetComponent("SpriteText") as SpriteText;
		newBadgeText[2] = GameObject.Find("LabelNew2").GetComponent("SpriteText") as SpriteText;
		newBadgeText[3] = GameObject.Find("LabelNew3").GetComponent("SpriteText") as SpriteText;
		newBadgeText[4] = GameObject.Find("LabelNew4").GetComponent("SpriteText") as SpriteText;
		levelFailedLabel1 = GameObject.Find("LevelFailedLabel1").GetComponent("SpriteText") as SpriteText;

		// Keeps the slot object for a later Destroy and its UIButton, which receives the template
		// setup below.
		btnPower1Prefab = GameObject.Find("UI_ButtonPower1");
		btnPower1 = btnPower1Prefab.GetComponent("UIButton") as UIButton;
		btnPower2Prefab = GameObject.Find("UI_ButtonPower2");
		btnPower2 = btnPower2Prefab.GetComponent("UIButton") as UIButton;
		btnPower3Prefab = GameObject.Find("UI_ButtonPower3");
		btnPower3 = btnPower3Prefab.GetComponent("UIButton") as UIButton;

		levelIconPowerGrey = GameObject.Find("levelicon_powerup_grey");
		levelIconPower = GameObject.Find("levelicon_powerup");
		levelIconDone = GameObject.Find("levelicon_check");
		levelIconHeart = GameObject.Find("levelicon_heart");
		levelIconStar = GameObject.Find("levelicon_star");
		levelIconTime = GameObject.Find("levelicon_time");
		
		// The callback target is the CharController on the object named Player, looked up by name
		// rather than taken from this instance.
		CharController theControl = GameObject.Find("Player").GetComponent("CharController") as CharController;
		UIButton instantiatedButton = null;
		// A slot holding "none" loses its button. Otherwise the template button named tempbutton_
		// plus the power name is pointed at ButtonPowerN on the player and then copied into the
		// slot button; for example, slot 1 holding "shield" copies tempbutton_shield.
		if (PlayerPrefs.GetString("PowerSlot1") == "none"){
            Destroy(btnPower1Prefab);
		} else {
			instantiatedButton = GameObject.Find("tempbutton_"+PlayerPrefs.GetString("PowerSlot1")).GetComponent("UIButton") as UIButton;
			instantiatedButton.scriptWithMethodToInvoke = theControl;
			instantiatedButton.methodToInvoke = "ButtonPower1";
			btnPower1.Copy(instantiatedButton);
		}
		if (PlayerPrefs.GetString("PowerSlot2") == "none"){
            Destroy(btnPower2Prefab);
		} else {
			instantiatedButton = GameObject.Find("tempbutton_"+PlayerPrefs.GetString("PowerSlot2")).GetComponent("UIButton") as UIButton;
			instantiatedButton.scriptWithMethodToInvoke = theControl;
			instantiatedButton.methodToInvoke = "ButtonPower2";
			btnPower2.Copy(instantiatedButton);
		}
		if (PlayerPrefs.GetString("PowerSlot3") == "none"){
            Destroy(btnPower3Prefab);
		} else {
			instantiatedButton = GameObject.Find("tempbutton_"+PlayerPrefs.GetString("PowerSlot3")).GetComponent("UIButton") as UIButton;
			instantiatedButton.scriptWithMethodToInvoke = theControl;
			instantiatedButton.methodToInvoke = "ButtonPower3";
			btnPower3.Copy(instantiatedButton);
		}

		btnPowerTimer1Obj = GameObject.Find("ButtonPowerTimer1").GetComponent("PackedSprite") as PackedSprite;
		btnPowerTimer1Obj.gameObject.active = false;
		btnPowerTimer2Obj = GameObject.Find("ButtonPowerTimer2").GetComponent("PackedSprite") as PackedSprite;
		btnPowerTimer2Obj.gameObject.active = false;
		btnPowerTimer3Obj = GameObject.Find("ButtonPowerTimer3").GetComponent("PackedSprite") as PackedSprite;
		btnPowerTimer3Obj.gameObject.active = false;

        if( MainMenu.currLang == "french" ){
			if( MainMenu.selectedLevelText.IndexOf("Forest") != -1 ){ worldString = "Forêt ";}
			if( MainMenu.selectedLevelText.IndexOf("Ruins") != -1 ){ worldString = "Ruines ";}
			if( MainMenu.selectedLevelText.IndexOf("Snow") != -1 ){ worldString = "Neige ";}
			if( MainMenu.selectedLevelText.IndexOf("Lava") != -1 ){ worldString = "Lave ";}
		} else {
			if( MainMenu.selectedLevelText.IndexOf("Forest") != -1 ){ worldString = "Forest ";}
			if( MainMenu.selectedLevelText.IndexOf("Ruins") != -1 ){ worldString = "Ruins ";}
			if( MainMenu.selectedLevelText.IndexOf("Snow") != -1 ){ worldString = "Snow ";}
			if( MainMenu.selectedLevelText.IndexOf("Lava") != -1 ){ worldString = "Lava ";}
		}

		uiCamera = GameObject.Find("UI_Camera");
		cameraInst = uiCamera.GetComponent(typeof(Camera)) as Camera;

		healthBar = GameObject.Find("UI_HealthBar");
		healthInst = healthBar.GetComponent(typeof(UIProgressBar)) as UIProgressBar;

		// Movement works on the root transform, so the whole player hierarchy moves and turns
		// together. The heading uses the yaw in radians; yaw 90 gives deltaX 1 and deltaZ 0.
		playerTransform = this.transform.root;
		deltaX = Mathf.Sin(playerTransform.eulerAngles.y * Mathf.PI / 180);
		deltaZ = Mathf.Cos(playerTransform.eulerAngles.y * Mathf.PI / 180);
		deltaY = 0;
		healthInst.Value = 1.0f;
		// The bar starts full, and health is loaded as the stored maximum, so the ratio health /
		// stored health used elsewhere starts at 1.
		health = PlayerPrefs.GetInt("health");
		delayTimerStop = DELAY_STOP;
		delayTimerStart = DELAY_START;

		// Static fields keep their values when a scene reloads, so every piece of movement, power
		// and end-of-level state is reset here for the new level.
		moveType = "walk";
		speedStep = 0;
		speedStepMax = 5;
		pathOnly = false;
		turningLeft = false;
		turningRight = false;
		turningUp = false;
		turningDown = false;
		moveFinished = false;
		justFinished = false;
		movedPlayer = false;
		blocked = false;
		hardBlocked = false;
		dead = false;
		finished = false;
		endFinished = false;
		halt = false;
		deactivatingShield = false;
		deactivatingShockwave = false;
		deactivatingSlowmo = false;
		deactivatingHealth = false;
		deactivatingWings = false;
		activatingMini = false;
		deactivatingMini = false;
		flappingWings = false;

		activePower = 0;
		timerShield = 0;
		timerSpeed = 0;
		timerSlowmo = 0;
		timerAirwalk = 0;
		timerMini = 0;
		lerpCount = 0;

		btnTimers = 0;
		btnPowerTimer1 = 0;
		btnPowerTimer2 = 0;
		btnPowerTimer3 = 0;
		activeXPBoost = false;
		standardMove = "walk";
		groundFriction = 1;
		speedModifier = 0;
		baseSpeed = PlayerPrefs.GetFloat("speed");
		enemySpeedModifier = 1;
		dmgModifier = 1.0f;
		animationSpeed = 0.5f + baseSpeed;
		miniSpeedModifier = 0;
		breathTime = Time.timeSinceLevelLoad + 1;

		beltSpeedX = 0;
		beltSpeedZ = 0;

		power1Used = false;
		power2Used = false;
		power3Used = false;
		pathDanger = false;
		foundHidden = false;
		miniLerp = 0;
		miniLerpCount = 1;

		powerupString = "none";
		acornStash = 0;
		signMod = 1;
		playerHits = 0;
		acornStashCounter = 0;

 		// The box is built from the cooldown sprites' screen positions with a margin of
 		// Screen.height / 10, an integer division. Example: a height of 768 gives 76 px; with
 		// sprite 3 at (900, 600) and sprite 1 at (900, 300) the corners are top 676, left 824,
 		// right 976 and bottom 224.
 		Vector3 boxCenter = uiCamera.camera.WorldToScreenPoint(btnPowerTimer3Obj.gameObject.transform.position);
		boxCorners = new int[4];
		boxCorners[0] = (int)(boxCenter.y + Screen.height/10);
		boxCorners[1] = (int)(boxCenter.x - Screen.height/10);
		boxCorners[2] = (int)(boxCenter.x + Screen.height/10);
		boxCenter = uiCamera.camera.WorldToScreenPoint(btnPowerTimer1Obj.gameObject.transform.position);
		boxCorners[3] = (int)(boxCenter.y - Screen.height/10);
	}

	/// <summary>
	/// Reduces the global level number to its place in a world by subtracting 10 up to three times,
	/// so 27 becomes 7 and 40 becomes 10.
	/// </summary>
	public void Start () {
		lvlNum = InitLevel.level;
		if (lvlNum > 10){
			lvlNum -= 10;
		}
		if (lvlNum > 10){
			lvlNum -= 10;
		}
		if (lvlNum > 10){
			lvlNum -= 10;
		}
	}

		
	/// <summary>
	/// Physics-rate loop with four mutually exclusive phases: normal play while neither finished
	/// nor dead, the start of the end animation, the one-time completion screen, and the score
	/// count-up. The death check, falling while dead, cooldown cleanup and snow breath run after
	/// them on every step.
	/// </summary>
	public void FixedUpdate () {
		animationSpeed = 0.5f + baseSpeed + speedModifier;
		Vector3 pos;
		
		if (!finished && !dead) {
			// Falling accelerates by lowering deltaY 0.005 per step; the vertical movement block
			// below applies it once its size exceeds 0.002, so one step from 0 already moves the
			// player down 0.005.
			if (moveType == "fall"){
				deltaY -= 0.005f;
			} else if (moveType == "land"){
				pos = playerTransform.position;
				// Snaps the height to the nearest whole unit while landing.
				pos.y = (float)System.Math.Round(pos.y, 0);
				playerTransform.position = pos;
				// Landing ends at 80% of the clip or when it is no longer playing. A held mouse
				// picks idle instead of resuming movement, matching the braking rule below.
				if (playerTransform.animation["land"].normalizedTime > 0.8f || !playerTransform.animation.IsPlaying("land")){
					audio.clip = stepLeft;
					if (!audio.isPlaying) audio.Play();
					moveType = standardMove;
					if (Input.GetMouseButton(0)) {
						playerTransform.animation.CrossFade("idle");
					} else {
						playerTransform.animation.CrossFade(standardMove);
					}
				}
			} else if (moveType == "die"){
				// Holds the snapped height until the die clip ends, then calls GameOver, which
				// sets dead and keeps this branch from running again.
				pos = playerTransform.position;
				pos.y = (float)System.Math.Round(pos.y, 0);
				playerTransform.position = pos;
				if (!playerTransform.animation.isPlaying) GameOver();
			} else if (moveType == "climb_start"){
				if (!playerTransform.animation.isPlaying) moveType = "climb";
			} else if (moveType == "climb_stop"){
				// When climb_stop ends, the player is moved 1 unit forward and 1 unit up, and
				// movedPlayer is set to report the position jump.
				if (!playerTransform.animation.IsPlaying("climb_stop")){
					audio.clip = stepRight;
					if (!audio.isPlaying) audio.Play();
					moveType = standardMove;
					playerTransform.position = playerTransform.position + 1 * playerTransform.forward;
					pos = playerTransform.position;
					pos.y = pos.y + 1;
					playerTransform.position = pos;
					movedPlayer = true;
					if (Input.GetMouseButton(0)) {
						playerTransform.animation.Play("idle");
					} else {
						playerTransform.animation.Play(standardMove);
					}				
				}
			} else if (moveType == "climb" || moveType == "climb_jump2"){
				// Each climb clip rises one unit, applied after the clip ends and only while the
				// mouse is released, so holding the mouse pauses the climb. The climb_jump2 state
				// instead turns 180 degrees and moves 2 units forward, then continues as a normal
				// climb.
				if (!playerTransform.animation.isPlaying && !Input.GetMouseButton(0)){
					if (moveType == "climb_jump2"){
						playerTransform.Rotate(Vector3.up, 180);
						playerTransform.position = playerTransform.position + 2 * playerTransform.forward;
						moveType = "climb";
					} else {
						pos = playerTransform.position;
						pos.y = pos.y + 1;
						playerTransform.position = pos;
					}
					playerTransform.animation["climb"].speed = animationSpeed;
					playerTransform.animation.Play("climb");
				} else {
					// While the clip plays or the mouse is held, the height alternates by ±0.001
					// each step, and the offsets cancel over two steps.
					pos = playerTransform.position;
					pos.y = pos.y + 0.001f*signMod;
					playerTransform.position = pos;
					signMod *= -1;
				}
			} else if (moveType == "jump1"){
				// jump1 finishes like climb_stop: one unit forward and one up once the clip ends.
				if (!playerTransform.animation.isPlaying){
					audio.clip = stepLeft;
					if (!audio.isPlaying) audio.Play();
					moveType = standardMove;
					playerTransform.position = playerTransform.position + 1 * playerTransform.forward;
					pos = playerTransform.position;
					pos.y = pos.y + 1;
					playerTransform.position = pos;
					if (Input.GetMouseButton(0)){
						playerTransform.animation.Play("idle");
					} else {
						playerTransform.animation.Play(standardMove);
					}
				}
			} else if (moveType == "climb_jump"){
				// Waits for the current climb clip to end with the mouse released, then rises one
				// unit, plays climb_jump at the current animation rate and hands over to
				// climb_jump2.
				if (!playerTransform.animation.IsPlaying("climb") && !Input.GetMouseButton(0)){
					pos = playerTransform.position;
					pos.y = pos.y + 1;
					playerTransform.position = pos;
					playerTransform.animation["climb_jump"].speed = animationSpeed;
					playerTransform.animation.Play("climb_jump");
					moveType = "climb_jump2";
				}
			} else if (moveType == "slope"){
				slopeSpeed += 0.1f;
			} else if (Input.GetMouseButton(0) && (Input.mousePosition.y > boxCorners[0] || Input.mousePosition.x < boxCorners[1] || Input.mousePosition.x > boxCorners[2] || Input.mousePosition.y < boxCorners[3]) || (blocked || hardBlocked)) {
				if (moveType == "walk" || moveType == "run") {
					// At rest the idle clip is started once; while the player is still moving the
					// stop clip is cross-faded.
					if (speedStep == 0) {
						if (!playerTransform.animation.IsPlaying("idle"))
							playerTransform.animation.CrossFade("idle");
					} else
						playerTransform.animation.CrossFade("stop");
				}
				if (moveType == "walk" || moveType == "run") {
					// Each time the countdown runs out, speedStep drops by 1, clamped at 0, and
					// the countdown reloads scaled by friction; with groundFriction 3 each step
					// takes 0.15 s.
					delayTimerStop -= Time.deltaTime;
					if (delayTimerStop < 0) {
						speedStep -= 1;
						if (speedStep == -1)
							speedStep = 0;
						delayTimerStop = DELAY_STOP * groundFriction;
					}
				}
			} else if (moveType == "walk" || moveType == "run") {
				// Accelerating branch. Reassigning moveType switches walk to run or back when
				// standardMove has changed.
				moveType = standardMove;
				delayTimerStart -= Time.deltaTime;
				if (delayTimerStart < 0) {
					// speedStep grows by 1 per DELAY_START × groundFriction seconds up to
					// speedStepMax. On normal ground the animation rate is speedStep /
					// speedStepMax + speedModifier + baseSpeed + miniSpeedModifier − 0.5; for
					// example, step 5 of 5, baseSpeed 0.5 and no powers give 1 + 0.5 − 0.5 = 1.
					speedStep += 1;
					if (speedStep > speedStepMax){
						speedStep = speedStepMax;
					}
					delayTimerStart = DELAY_START * groundFriction;
					if (groundFriction != 1){
						playerTransform.animation[standardMove].speed = 1;
					} else {
						playerTransform.animation[standardMove].speed = (speedStep / speedStepMax) + speedModifier + baseSpeed + miniSpeedModifier - 0.5f;
					}
				}
				
				// Restarts the movement clip whenever nothing, idle, stop or any other clip is
				// playing, so acceleration always shows standardMove.
				if (!playerTransform.animation.isPlaying)
					playerTransform.animation.CrossFade(standardMove);
				else if (playerTransform.animation.IsPlaying("idle"))
					playerTransform.animation.CrossFade(standardMove);
				else if (playerTransform.animation.IsPlaying("stop"))
					playerTransform.animation.CrossFade(standardMove);
				else if (!playerTransform.animation.IsPlaying(standardMove))
					playerTransform.animation.CrossFade(standardMove);
				// Footsteps follow the walk cycle. The fractional part of normalizedTime (2.32
				// becomes 0.32) plays the left clip inside 0.30–0.34 and the right clip inside
				// 0.80–0.84. The isPlaying check keeps a step from restarting on every fixed step
				// within the window.
				if( playerTransform.animation.IsPlaying("walk") ){
					float curWalkTime = playerTransform.animation["walk"].normalizedTime;
	                curWalkTime = (float)(curWalkTime - System.Math.Floor(curWalkTime));
					if( curWalkTime > 0.3f && curWalkTime < 0.34f ){
		                audio.clip = stepLeft;
		                if (!audio.isPlaying) audio.Play();
	                } else if( curWalkTime > 0.8f && curWalkTime < 0.84f ){
		                audio.clip = stepRight;
		                if (!audio.isPlaying) audio.Play();
	                }
                }
			}
		
			// The none state ends play once its clip stops; because endFinished is set as well,
			// the end animation branch is skipped and the completion screen follows directly.
			if (moveType == "none"){
				if (!playerTransform.animation.isPlaying){
					finished = true;
					endFinished = true;
				}
			}
			
			// Example: baseSpeed 0.5, no speed power and speedStep 5 give 2.5 units per second.
			speed = (speedModifier + baseSpeed) * speedStep;
			if (blocked || hardBlocked){
				speed = 0;
				speedStep = 0;
			}
		
			if (turningLeft) TurnLeft();
			if (turningRight) TurnRight();
			if (turningUp) TurnUp();
			if (turningDown) TurnDown();
			// Horizontal movement happens only while deltaY is exactly 0. The heading is
			// recomputed first so that turns made this step take effect, then X and Z move by
			// heading × speed × deltaTime plus the belt offsets.
			if (deltaY == 0){
				deltaX = Mathf.Sin(playerTransform.eulerAngles.y * Mathf.PI / 180);
				deltaZ = Mathf.Cos(playerTransform.eulerAngles.y * Mathf.PI / 180);
				pos = playerTransform.position;
				pos.x = pos.x + (deltaX * speed * Time.deltaTime + beltSpeedX);
				playerTransform.position = pos;
				pos = playerTransform.position;
				pos.z = pos.z + (deltaZ * speed * Time.deltaTime + beltSpeedZ);
				playerTransform.position = pos;
			} else if (Mathf.Abs(deltaY) > 0.002f){
				if (moveType == "slope"){
					deltaX = Mathf.Sin(playerTransform.eulerAngles.y * Mathf.PI / 180) * slopeSpeed;
					deltaZ = Mathf.Cos(playerTransform.eulerAngles.y * Mathf.PI / 180) * slopeSpeed;
					pos = playerTransform.position;
					pos.y = pos.y - ((Mathf.Abs(deltaX) + Mathf.Abs(deltaZ))/2 * Time.deltaTime);
					playerTransform.position = pos;
					pos = playerTransform.position;
					pos.x = pos.x + deltaX * Time.deltaTime;
					playerTransform.position = pos;
					pos = playerTransform.position;
					pos.z = pos.z + deltaZ * Time.deltaTime;
					playerTransform.position = pos;
				} else {
					// Any other state, such as fall, moves straight up or down by deltaY per step,
					// without deltaTime.
					pos = playerTransform.position;
					pos.y = pos.y + deltaY;
					playerTransform.position = pos;
				}
			}
		} else if (!endFinished && finished) {
			playerTransform.animation.CrossFade("end");
			endFinished = true;
		} else if (endFinished && finished && !halt) {
			if (!playerTransform.animation.isPlaying) {
				worldMusic.audio.Stop();
				audio.PlayOneShot(levelCompleteClip);
				panelMgr.BringIn("PanelLevelComplete");

				levelIconHeart.active = false;
				levelIconPower.active = false;
				levelIconPowerGrey.active = false;
				levelIconTime.active = false;
				levelIconStar.active = false;
				InitLevel.helpComplete.SetActiveRecursively(false);
				
				// Running timed powers are switched off through their normal Deactivate methods,
				// so effects, modifiers and activePower are restored.
				if (activePower > 0){
					if (timerShield != 0) DeactivateShield();
					if (timerSpeed != 0) DeactivateSpeed();
					if (timerSlowmo != 0) DeactivateSlowmo();
					if (timerAirwalk != 0) DeactivateAirwalk();
					if (timerMini != 0) DeactivateMini();
				}
				// halt is set before LevelComplete, so this block cannot run again and the
				// count-up phase begins on the next step.
				halt = true;
				LevelComplete();
				// Level names ending in 10 are the last of a world: the Next button becomes a
				// story button calling ButtonStory and the equip prompt is hidden. Other levels
				// hide the story prompt instead.
				if (MainMenu.selectedLevelText.Substring(MainMenu.selectedLevelText.Length - 2) == "10"){
					GameObject.Find("LabelEquip").SetActiveRecursively(false);
					GameObject.Find("LevelArrow").SetActiveRecursively(false);
					UIButton theButton = GameObject.Find("UI_ButtonNext").GetComponent("UIButton") as UIButton;
					if (MainMenu.currLang == "french"){
						theButton.Text = "HISTOIRE";
					} else {
						theButton.Text = "STORY";
					}
					theButton.methodToInvoke = "ButtonStory";
				} else {
					GameObject.Find("LevelArrow2").SetActiveRecursively(false);
					GameObject.Find("LabelStory").SetActiveRecursively(false);
				}
				
				// The first completion of Scene_Lava_10 sets the Finished flags; the _popup key
				// keeps them from being set again.
				if (MainMenu.selectedLevelText == "Scene_Lava_10" && PlayerPrefs.GetString("Finished_popup") != "yes"){
					PlayerPrefs.SetString("Finished_popup", "yes");
					PlayerPrefs.SetString("Finished", "yes");
				}
			}
		} else if (halt && lerpCount < 1.01f){
			xpLerp = (int)Mathf.Lerp(0, xp, lerpCount);
			acornLerp = (int)Mathf.Lerp(0, power, lerpCount);
			if (MainMenu.currLang == "french"){
				levelCompleteLabel3.Text = "Glands: " + acornLerp.ToString("f0") + stashString;
				levelCompleteLabel.Text = "" + worldString + lvlNum +" complétée !";
				if( MainMenu.selectedWorld == 1){ levelCompleteLabel.Text = "" + worldString + lvlNum +" complétées !"; }
	        	levelCompleteLabel2.Text = "Score: " + xpLerp.ToString("f0");
	        } else {
		        levelCompleteLabel3.Text = "Acorns: " + acornLerp.ToString("f0") + stashString;
		        levelCompleteLabel.Text = "" + worldString + lvlNum +" Complete!";
		        levelCompleteLabel2.Text = "Score: " + xpLerp.ToString("f0");
	        }
        	lerpCount += 0.01f;
		}
		
		
		// Death check, skipped while a climb_jump clip plays. A climbing player falls instead of
		// dying, a player already falling is left to fall, and any other state gets GameOver.
		if (health <= 0 && !dead && !playerTransform.animation.IsPlaying("climb_jump")){
			// A climb_jump is first moved 2 units forward, the same offset climb_jump2 applies
			// when it completes.
			if (moveType == "climb_jump") playerTransform.position = playerTransform.position + 2 * playerTransform.forward;
			if (moveType.IndexOf("climb") != -1){
				moveType = "fall";
				playerTransform.animation.CrossFade("fall");
			} else if (moveType != "fall") GameOver();
		}

		// After death, vertical movement still follows deltaY, except on a slope, so a player who
		// dies in the air keeps moving vertically.
		if (dead && Mathf.Abs(deltaY) > 0.002f){
			if (moveType != "slope"){
				pos = playerTransform.position;
				pos.y = pos.y + deltaY;
				playerTransform.position = pos;
			}
		}

		// Destroys each used slot button once its cooldown sprite stops animating; resetting
		// btnPowerTimerN to 0 and decrementing btnTimers keeps it from being destroyed twice.
		if (btnTimers > 0){
			if (btnPowerTimer1 > 0 && !btnPowerTimer1Obj.IsAnimating()){
				Destroy(btnPower1Prefab);
				btnPowerTimer1 = 0;
				btnTimers--;
			}
			if (btnPowerTimer2 > 0 && !btnPowerTimer2Obj.IsAnimating()){
				Destroy(btnPower2Prefab);
				btnPowerTimer2 = 0;
				btnTimers--;
			}
			if (btnPowerTimer3 > 0 && !btnPowerTimer3Obj.IsAnimating()){
				Destroy(btnPower3Prefab);
				btnPowerTimer3 = 0;
				btnTimers--;
			}
		}
		
		// On snow levels a breath puff is emitted every 0.9 s of level time, except while
		// climbing, finished or dead.
		if( MainMenu.selectedLevelText.IndexOf("Snow") != -1 ){
			if (Time.timeSinceLevelLoad > breathTime && moveType.IndexOf("climb") == -1 && !finished && !dead){
				playerBreath.Emit();
				breathTime += 0.9f;
			}
		}
	}
	
	/// <summary>
	/// Runs every frame: keyboard shortcuts for powers and health, expiry of timed powers, and the
	/// staged fade-out of power effects.
	/// </summary>
	public void Update () {
		// Keys 1 to 7 call ActivatePowers directly, without the slot checks of the ButtonPower
		// methods. GetKey is true on every frame a key is held, so each held frame activates
		// again. Key 0 sets health to 0, which FixedUpdate turns into death.
		if (Input.GetKey("1")) ActivatePowers("health");
		if (Input.GetKey("2")) ActivatePowers("speed");
		if (Input.GetKey("3")) ActivatePowers("shield");
		if (Input.GetKey("4")) ActivatePowers("airwalk");
		if (Input.GetKey("5")) ActivatePowers("slowmo");
		if (Input.GetKey("6")) ActivatePowers("mini");
		if (Input.GetKey("7")) ActivatePowers("shockwave");
		if (Input.GetKey("0")) health = 0;
		
		// Expired powers are found by comparing the stored end time with Time.time; a timer of 0
		// means the power is off.
		if (activePower > 0){
			if (timerShield != 0 && Time.time > timerShield) DeactivateShield();
			if (timerSpeed != 0 && Time.time > timerSpeed) DeactivateSpeed();
			if (timerSlowmo != 0 && Time.time > timerSlowmo) DeactivateSlowmo();
			if (timerAirwalk != 0 && Time.time > timerAirwalk) DeactivateAirwalk();
			if (timerMini != 0 && Time.time > timerMini) DeactivateMini();
		}
		
		if (deactivatingShield){
			if (!InitLevel.shieldPrefab.animation.isPlaying){
				// The shield is hidden only if timerShield is still 0, so a shield switched on
				// again during the disable animation stays visible.
				if (timerShield == 0) InitLevel.shieldPrefab.SetActiveRecursively(false);
				deactivatingShield = false;
			}
		} else if (deactivatingShockwave){
			if (!InitLevel.shockwavePrefab.animation.isPlaying){
				InitLevel.shockwavePrefab.SetActiveRecursively(false);
				deactivatingShockwave = false;
			}
		} else if (deactivatingSlowmo){
			if (!InitLevel.slowmoPrefab.animation.isPlaying){
				InitLevel.slowmoPrefab.SetActiveRecursively(false);
				deactivatingSlowmo = false;
			}
		} else if (deactivatingHealth){
			if (!InitLevel.healthPrefab.animation.isPlaying){
				InitLevel.healthPrefab.SetActiveRecursively(false);
				deactivatingHealth = false;
			}
		} else if (activatingMini){
			// Shrinks one step per frame: the scale equals miniLerpCount, which drops 0.02 per
			// frame from 1 to 0.5, about 25 frames.
			if (miniLerpCount > 0.5f){
				miniLerp = Mathf.Lerp(0, 1, miniLerpCount);
				playerTransform.localScale = new Vector3(miniLerp, miniLerp, miniLerp);
				miniLerpCount -= 0.02f;
			} else {
				activatingMini = false;
			}
		} else if (deactivatingMini){
			// Grows back only while timerMini is 0, so it waits while a new mini is running. The
			// count rises 0.02 per frame from 0.5 to 2, and the scale clamps at 1 once the count
			// passes 1, so about 25 frames show growth and about 50 more keep the scale at 1.
			if (timerMini == 0){
				if (miniLerpCount < 2){
					miniLerp = Mathf.Lerp(0, 1, miniLerpCount);
					playerTransform.localScale = new Vector3(miniLerp, miniLerp, miniLerp);
					miniLerpCount += 0.02f;
				} else {
					deactivatingMini = false;
				}
			}
		} else if (deactivatingWings){
			// The wings are hidden only if airwalk was not switched on again during the reversed
			// enable_wings animation.
			if (!InitLevel.wingsPrefab.animation.isPlaying){
				if (timerAirwalk == 0) InitLevel.wingsPrefab.SetActiveRecursively(false);
				deactivatingWings = false;
			}
		} else if (flappingWings){
			// After enable_wings finishes playing forward, the looping wing animation takes over.
			if (!InitLevel.wingsPrefab.animation.IsPlaying("enable_wings")){
				InitLevel.wingsPrefab.animation.Play("wings_loop");
				flappingWings = false;
			}
		}
	}
	
	/// <summary>
	/// Scores the finished level and saves progress. Time, score and acorns are computed first
	/// because the badge checks read completeTime, xp and lvlPar; the acorn stash totals follow,
	/// then the acorn and survivor achievements are checked.
	/// </summary>
	public void LevelComplete () {
		completeTime = (float)System.Math.Round(Time.timeSinceLevelLoad,1);
		// Stores the time only when it is lower than the value saved under Level<global
		// level>Time.
		if (completeTime < PlayerPrefs.GetFloat("Level"+InitLevel.level+"Time")){
			PlayerPrefs.SetFloat("Level"+InitLevel.level+"Time", completeTime);
		}
		
		// Par is indexed by the global level, while badge keys use the world index and lvlNum.
		lvlPar = LevelsClass.levelPar[InitLevel.level];

		// xp = round(par × par / time × (healthRatio + 0.1) × 10). Example: par 30, a time of 40 s
		// and half health give 30 × 0.75 × 0.6 × 10 = 135. Finishing faster than par raises the
		// time ratio above 1.
		float healthRatio = health/PlayerPrefs.GetInt("health");
		float timeRatio = lvlPar/completeTime;
		xp = (float)System.Math.Round( lvlPar * timeRatio * (healthRatio + 0.1f) * 10, 0);
    	PostScore(xp);
		// A tenth of the score is awarded as acorns and truncated when added: 135 gives 13.5,
		// which adds 13 to both power and totalpower.
		power = xp/10;
		PlayerPrefs.SetInt("power", (int)(PlayerPrefs.GetInt("power") + power));
		PlayerPrefs.SetInt("totalpower", (int)(PlayerPrefs.GetInt("totalpower") + power));

        // Raises the unlock marker to the global level + 2 but never lowers it.
        if (PlayerPrefs.GetInt("locked") < InitLevel.level + 2) PlayerPrefs.SetInt("locked", InitLevel.level + 2);

		// Badge keys have the form <world index + 1>_<lvlNum>_<badge>, for example "1_7_Done" for
		// the seventh level of world index 0. NEW appears only when the key was not yet set.
		if (PlayerPrefs.GetString((MainMenu.selectedWorld+1).ToString() + "_" + lvlNum.ToString() + "_Done") != "yes"){
			if (MainMenu.currLang == "french"){
				newBadgeText[0].Text = "NEUF";
			} else {
				newBadgeText[0].Text = "NEW!";
			}
		} 
		levelCompleteBadgeText[0].Text = "";
        PlayerPrefs.SetString((MainMenu.selectedWorld+1).ToString() + "_" + lvlNum.ToString() + "_Done", "yes");
		
		//check the rest of the badges
		CheckTime();
		CheckHeart();
		CheckStar();
		CheckPower();
		CheckDanger();
		CheckHidden();

		//set acorn stash
		int j;
		// Stash acorns are added to both totals and each recorded stash tag is marked found.
		// stashString then shows the added amount followed by either Infinite or the new balance,
		// after the acorn count on the panel.
		if (acornStash != 0) {
			PlayerPrefs.SetInt("power", PlayerPrefs.GetInt("power") + acornStash);
			PlayerPrefs.SetInt("totalpower", PlayerPrefs.GetInt("totalpower") + acornStash);
			for (j = 0; j < acornStashCounter; j++){
				PlayerPrefs.SetString(acornStashTag[j], "yes");
			}
			if (PlayerPrefs.GetString("infinite") == "yes"){
				stashString = " + " + acornStash.ToString() + "  (Infinite)";
			} else {
				stashString = " + " + acornStash.ToString() + "  ( " + PlayerPrefs.GetInt("power") + " )";
			}
		} else {
			if (PlayerPrefs.GetString("infinite") == "yes"){
				stashString = "  (Infinite)";
			} else {
				stashString = "  ( " + PlayerPrefs.GetInt("power") + " )";
			}
		}

		// Achievements are checked after the acorn totals are saved, so the thresholds include
		// this level's reward.
		PostAchieve("acorns");
		PostAchieve("survivor");
	}
	
	/// <summary>
	/// Starts the failure sequence: plays die unless moveType is diecatch, sets dead, swaps the
	/// music for the failure clip and shows the failed panel.
	/// </summary>
	public void GameOver () {
		if (moveType != "diecatch"){
			// After a landing, the die clip starts at 60% of its length.
			if (moveType == "land") playerTransform.animation["die"].normalizedTime = 0.6f;
			playerTransform.animation.CrossFade("die");
			if (moveType == "slope"){
				Vector3 tempRotationFix = playerTransform.eulerAngles;
				tempRotationFix.x = 22.5f;
				playerTransform.eulerAngles = tempRotationFix;
			}
		}

		dead = true;
		worldMusic.audio.Stop();
		audio.clip = levelFailedClip;
		// Unity counts this delay in samples at 44100 Hz, so 7000 waits about 0.16 s.
		audio.Play(7000);
		panelMgr.BringIn("PanelLevelFailed");
		if (MainMenu.currLang == "french") {
			levelFailedLabel1.Text = "" + worldString + lvlNum + " Manqué !";
		} else {
			levelFailedLabel1.Text = "" + worldString + lvlNum + " Failed!";
		}
	}
	
	/// <summary>
	/// Records the danger area if this level appears in LevelsClass.dangerList and pathDanger was
	/// set. The dangerareas counter rises once per matching list entry on every such completion.
	/// </summary>
	public void CheckDanger(){
		if (pathDanger){
			for (int i = 0; i < LevelsClass.dangerList.Length; i++){
				if (LevelsClass.dangerList[i] == InitLevel.level){
					PlayerPrefs.SetString("DangerFound_"+InitLevel.level, "yes");
					PostAchieve("danger");
					PlayerPrefs.SetInt("dangerareas", PlayerPrefs.GetInt("dangerareas") + 1);
				}
			}
		}
	}

	/// <summary>
	/// Same pattern as CheckDanger for hidden areas, using hiddenList and the hiddenareas counter.
	/// </summary>
	public void CheckHidden(){
		if (foundHidden){
			for (int i = 0; i < LevelsClass.hiddenList.Length; i++){
				if (LevelsClass.hiddenList[i] == InitLevel.level){
					PlayerPrefs.SetString("HiddenFound_"+InitLevel.level, "yes");
					PostAchieve("hidden");
					PlayerPrefs.SetInt("hiddenareas", PlayerPrefs.GetInt("hiddenareas") + 1);
				}
			}
		}
	}

	/// <summary>
	/// Star badge for a score of at least par × 0.95 × 10, rounded: par 30 needs 285. The label
	/// shows the score and that target, and the icon appears if the star was ever saved, not only
	/// this time.
	/// </summary>
	public void CheckStar(){
		if (xp >= System.Math.Round( (lvlPar * 0.95f * 1.0f * 10) ,0)){
			if (PlayerPrefs.GetString((MainMenu.selectedWorld+1).ToString() + "_" + lvlNum.ToString() + "_Star") != "yes"){
				if (MainMenu.currLang == "french"){
					newBadgeText[3].Text = "NEUF";
				} else {
					newBadgeText[3].Text = "NEW!";
				}
			}
			PostAchieve("star");
			PlayerPrefs.SetString((MainMenu.selectedWorld+1).ToString() + "_" + lvlNum.ToString() + "_Star", "yes");
			levelCompleteBadgeText[3].Color = Color.green;
		} 
		levelCompleteBadgeText[3].Text = xp + "  ( " + System.Math.Round( (lvlPar * 0.95f * 1.0f * 10) ,0) + " )";
		if (PlayerPrefs.GetString((MainMenu.selectedWorld+1).ToString() + "_" + lvlNum.ToString() + "_Star") == "yes") levelIconStar.active = true;
	}

	/// <summary>
	/// Time badge for finishing at or under LevelsClass.speedy for the global level; the label
	/// shows both times and the icon follows the saved badge.
	/// </summary>
	public void CheckTime(){
		if (completeTime <= LevelsClass.speedy[InitLevel.level]){
			if (PlayerPrefs.GetString((MainMenu.selectedWorld+1).ToString() + "_" + lvlNum.ToString() + "_Time") != "yes"){
				if (MainMenu.currLang == "french"){
					newBadgeText[2].Text = "NEUF";
				} else {
					newBadgeText[2].Text = "NEW!";
				}
			}
			PostAchieve("time");
			PlayerPrefs.SetString((MainMenu.selectedWorld+1).ToString() + "_" + lvlNum.ToString() + "_Time", "yes");
			levelCompleteBadgeText[2].Color = Color.green;
		}
		levelCompleteBadgeText[2].Text = completeTime + "s  ( " + LevelsClass.speedy[InitLevel.level] + "s )";
		if (PlayerPrefs.GetString((MainMenu.selectedWorld+1).ToString() + "_" + lvlNum.ToString() + "_Time") == "yes") levelIconTime.active = true;
	}
	
	/// <summary>
	/// Heart badge for taking no hits; the label shows the hit count either way and the icon
	/// follows the saved badge.
	/// </summary>
	public void CheckHeart(){
		if (playerHits == 0){
			if (PlayerPrefs.GetString((MainMenu.selectedWorld+1).ToString() + "_" + lvlNum.ToString() + "_Heart") != "yes"){
				if (MainMenu.currLang == "french"){
					newBadgeText[1].Text = "NEUF";
				} else {
					newBadgeText[1].Text = "NEW!";
				}
			}
			levelCompleteBadgeText[1].Color = Color.green;
			if (MainMenu.currLang == "french"){
				levelCompleteBadgeText[1].Text = "0 Coups !";
			} else {
				levelCompleteBadgeText[1].Text = "0 Hits!";
			}
			PostAchieve("heart");
			PlayerPrefs.SetString((MainMenu.selectedWorld+1).ToString() + "_" + lvlNum.ToString() + "_Heart", "yes");
		} else {
			if (MainMenu.currLang == "french"){
				levelCompleteBadgeText[1].Text = playerHits + " Coups";
			} else {
				levelCompleteBadgeText[1].Text = playerHits + " Hits";
			}
		}
		if (PlayerPrefs.GetString((MainMenu.selectedWorld+1).ToString() + "_" + lvlNum.ToString() + "_Heart") == "yes") levelIconHeart.active = true;
	}
	
	/// <summary>
	/// Only levels 3 and 7 outside the Lava world carry a power-up badge. The grey icon marks that
	/// one exists, and the coloured icon shows once the badge is saved; finding one saves the badge
	/// and &lt;name&gt;_found.
	/// </summary>
	public void CheckPower(){
		if (lvlNum == 3 || lvlNum == 7){
			if (MainMenu.selectedLevelText.IndexOf("Lava") == -1){
				levelIconPowerGrey.active = true;
				if (MainMenu.currLang == "french"){
					levelCompleteBadgeText[4].Text = "Power-up !";
				} else {
					levelCompleteBadgeText[4].Text = "Powerup!";
				}
				if (powerupString != "none"){
					PlayerPrefs.SetString((MainMenu.selectedWorld+1).ToString() + "_" + lvlNum.ToString() + "_Power", "yes");
					PlayerPrefs.SetString( powerupString + "_found", "yes");
					if (MainMenu.currLang == "french"){
						newBadgeText[4].Text = "NEUF";
					} else {
						newBadgeText[4].Text = "NEW!";
					}
				}
				if (PlayerPrefs.GetString((MainMenu.selectedWorld+1).ToString() + "_" + lvlNum.ToString() + "_Power") == "yes") {
					levelIconPower.active = true;
					PostAchieve("power");
				}
			}
		}
	}

	/// <summary>
	/// The shield lasts PowersClass.shieldTime seconds and scales the damage factor to 1 −
	/// shieldPower; its effect object is shown and plays enable_shield.
	/// </summary>
	public void ActivateShield(){
		timerShield = Time.time + PowersClass.shieldTime;
		activePower++;
		dmgModifier = 1 - PowersClass.shieldPower;
		InitLevel.shieldPrefab.SetActiveRecursively(true);
		InitLevel.shieldPrefab.animation.Play("enable_shield");
		InitLevel.shieldPrefab.audio.Play();
	}
	/// <summary>
	/// Plays disable_shield and leaves hiding the object to Update through deactivatingShield.
	/// </summary>
	public void DeactivateShield(){
		activePower--;
		dmgModifier = 1.0f;
		timerShield = 0;
		InitLevel.shieldPrefab.animation.Play("disable_shield");
		deactivatingShield = true;
	}
	
	/// <summary>
	/// Speed raises speedModifier, which feeds speed, animationSpeed and the movement animation
	/// rate.
	/// </summary>
	public void ActivateSpeed(){
		timerSpeed = Time.time + PowersClass.speedTime;
		activePower++;
		speedModifier = PowersClass.speedPower;
		InitLevel.speedPrefab.audio.Play();
	}
	public void DeactivateSpeed(){
		activePower--;
		speedModifier = 0;
		timerSpeed = 0;
	}
	
	/// <summary>
	/// The slowmo effect is flagged for fade-out at once, so Update hides it when its animation
	/// ends, while enemySpeedModifier stays at 0.5 until the timer expires.
	/// </summary>
	public void ActivateSlowmo(){
		timerSlowmo = Time.time + PowersClass.slowmoTime;
		activePower++;
		InitLevel.slowmoPrefab.SetActiveRecursively(true);
		deactivatingSlowmo = true;
		enemySpeedModifier = 0.5f;
		InitLevel.slowmoPrefab.audio.Play();
	}
	public void DeactivateSlowmo(){
		activePower--;
		enemySpeedModifier = 1;
		timerSlowmo = 0;
	}
	
	/// <summary>
	/// Shows the wings and plays enable_wings forward; flappingWings makes Update switch to
	/// wings_loop afterwards.
	/// </summary>
	public void ActivateAirwalk(){
		activePower++;
		timerAirwalk = Time.time + PowersClass.airwalkTime;
		InitLevel.wingsPrefab.SetActiveRecursively(true);
		InitLevel.wingsPrefab.animation["enable_wings"].speed = 1;
		InitLevel.wingsPrefab.animation.Play("enable_wings");
		flappingWings = true;
		InitLevel.wingsPrefab.audio.Play();
	}
	/// <summary>
	/// Plays enable_wings backwards. If no moving block or floor supports the player and
	/// PlayerCollider reports isInstable, the player starts falling with deltaY −0.1 and that flag
	/// is cleared.
	/// </summary>
	public void DeactivateAirwalk(){
		activePower--;
		timerAirwalk = 0;
		InitLevel.wingsPrefab.animation["enable_wings"].speed = -1;
		InitLevel.wingsPrefab.animation.Play("enable_wings");
		deactivatingWings = true;
		if (PlayerCollider.movingBlockCounter <= 0 && PlayerCollider.movingFloor <= 0 && PlayerCollider.isInstable){
			moveType = "fall";
			playerTransform.animation.CrossFade(moveType);
			deltaY = -0.1f;
			PlayerCollider.isInstable = false;
		}
	}
	
	/// <summary>
	/// A first activation shrinks the player and adds the animation bonus; activating while already
	/// mini only extends the end time, so activePower is counted once.
	/// </summary>
	public void ActivateMini(){
		if (timerMini == 0) {
			activePower++;
			timerMini = Time.time + PowersClass.miniTime;
			audio.PlayOneShot(miniPowerClip);
			miniLerpCount = 1;
			miniSpeedModifier = 0.5f;
			activatingMini = true;
		} else {
			timerMini = Time.time + PowersClass.miniTime;
		}
	}
	public void DeactivateMini(){
		activePower--;
		timerMini = 0;
		// Setting the count to 0.5 lets Update grow the scale back from half size.
		miniLerpCount = 0.5f;
		miniSpeedModifier = 0;
		deactivatingMini = true;
	}

	/// <summary>
	/// Adds healthPower, caps health at the stored maximum, sets the bar to health / maximum and
	/// plays the health effect, which Update hides when its animation ends. Example: maximum 10,
	/// health 7 and power 5 give 10 and a full bar.
	/// </summary>
	public void ActivateHealth(){
		health += PowersClass.healthPower;
		InitLevel.healthPrefab.SetActiveRecursively(true);
		InitLevel.healthPrefab.animation.Play("health");
		deactivatingHealth = true;
		if (health > PlayerPrefs.GetInt("health")) health = PlayerPrefs.GetInt("health");
		healthInst.Value = health/PlayerPrefs.GetInt("health");
		InitLevel.healthPrefab.audio.Play();

		DangerCollider.CheckHealthbar();
	}

	/// <summary>
	/// Disables dangers near the player. dangerPositions, dangers and dangersDisabled are read in
	/// parallel through the index n, so the three must line up entry by entry.
	/// </summary>
	public void ActivateShockwave(){
		Vector3 myDanger = Vector3.zero;
		int n = 0;
		InitLevel.shockwavePrefab.SetActiveRecursively(true);
		deactivatingShockwave = true;
		InitLevel.shockwavePrefab.audio.Play();
		foreach (Vector3 dangerPos in InitLevel.dangerPositions){
			myDanger = dangerPos;
			// For these named dangers the live transform position is used instead of the stored
			// one; stalactites are measured 2 units below their transform.
			if (InitLevel.dangers[n].name == "danger_Rulle_ctrl" || InitLevel.dangers[n].name == "danger_Sten_ctrl" 
			|| InitLevel.dangers[n].name == "demolitionball_hit" || InitLevel.dangers[n].name == "sawblade_ctrl1"){
				myDanger = InitLevel.dangers[n].transform.position;
			}
			if (InitLevel.dangers[n].name.IndexOf("danger_stalactite") != -1){
				myDanger = InitLevel.dangers[n].transform.position - new Vector3(0, 2, 0);
			}
			// Example: a player at y 3 reaches dangers with y above 2 and below 5 that lie within
			// shockPower.
			if (Vector3.Distance(myDanger, playerTransform.position) < PowersClass.shockPower){			//if any of these are true
				if (myDanger.y < playerTransform.position.y + 2){											//the danger is in range, 
					if (myDanger.y > playerTransform.position.y -1){											//so deactivate it
						InitLevel.dangersDisabled[n].disabled = true;
					}
				}
			}
			n++;
		}
	}
	
	/// <summary>
	/// UI callback for slot 1. It does nothing if the slot was used, the game is paused, or the
	/// slot holds mini while climbing. Otherwise it fires the power, runs the cooldown sprite at 64
	/// / duration frames per second (an 8 s power gives 8), starts the destroy wait and clears the
	/// slot in PlayerPrefs so the power is consumed.
	/// </summary>
	public void ButtonPower1(){
		if (power1Used) return;
		if (InitLevel.paused) return;
		if (moveType.IndexOf("climb") != -1 && PlayerPrefs.GetString("PowerSlot1") == "mini") return;

		ActivatePowers(PlayerPrefs.GetString("PowerSlot1"));
		btnPowerTimer1Obj.gameObject.active = true;
		btnPowerTimer1Obj.PlayAnim(0);
		btnPowerTimer1Obj.SetFramerate(64.0f/PowerDuration(PlayerPrefs.GetString("PowerSlot1")));
		btnPowerTimer1 = Time.time;
		btnTimers++;
		power1Used = true;
		PlayerPrefs.SetString("PowerSlot1", "none");
		PlayerPrefs.SetInt("PowerSlot1PowerValue", 0);
		PlayerPrefs.SetString("powerslot1infotext", "");
	}

	/// <summary>
	/// Same steps as ButtonPower1, for slot 2.
	/// </summary>
	public void ButtonPower2(){
		if (power2Used) return;
		if (InitLevel.paused) return;
		if (moveType.IndexOf("climb") != -1 && PlayerPrefs.GetString("PowerSlot2") == "mini") return;

		ActivatePowers(PlayerPrefs.GetString("PowerSlot2"));
		btnPowerTimer2Obj.gameObject.active = true;
		btnPowerTimer2Obj.PlayAnim(0);
		btnPowerTimer2Obj.SetFramerate(64.0f/PowerDuration(PlayerPrefs.GetString("PowerSlot2")));
		btnPowerTimer2 = Time.time;
		btnTimers++;
		power2Used = true;
		PlayerPrefs.SetString("PowerSlot2", "none");
		PlayerPrefs.SetInt("PowerSlot2PowerValue", 0);
		PlayerPrefs.SetString("powerslot2infotext", "");
	}

	/// <summary>
	/// Same steps as ButtonPower1, for slot 3.
	/// </summary>
	public void ButtonPower3(){
		if (power3Used) return;
		if (InitLevel.paused) return;
		if (moveType.IndexOf("climb") != -1 && PlayerPrefs.GetString("PowerSlot3") == "mini") return;

		ActivatePowers(PlayerPrefs.GetString("PowerSlot3"));
		btnPowerTimer3Obj.gameObject.active = true;
		btnPowerTimer3Obj.PlayAnim(0);
		btnPowerTimer3Obj.SetFramerate(64.0f/PowerDuration(PlayerPrefs.GetString("PowerSlot3")));
		btnPowerTimer3 = Time.time;
		btnTimers++;
		power3Used = true;
		PlayerPrefs.SetString("PowerSlot3", "none");
		PlayerPrefs.SetInt("PowerSlot3PowerValue", 0);
		PlayerPrefs.SetString("powerslot3infotext", "");
	}


	/// <summary>
	/// Duration that paces the cooldown sprite; instant powers and unknown names use 0.4 s.
	/// </summary>
	public float PowerDuration(string pwr){
		return (
			(pwr == "shield") ? PowersClass.shieldTime :
			(pwr == "speed") ? PowersClass.speedTime :
			(pwr == "health") ? 0.4f :
			(pwr == "slowmo") ? PowersClass.slowmoTime :
			(pwr == "airwalk") ? PowersClass.airwalkTime :
			(pwr == "mini") ? PowersClass.miniTime :
			(pwr == "shockwave") ? 0.4f : 0.4f
			);
	}

	/// <summary>
	/// Dispatches a power name to its activator; unknown names, including "none", do nothing.
	/// </summary>
	public void ActivatePowers(string pwr){
		if (pwr == "shield") {ActivateShield();}
		else if (pwr == "speed") {ActivateSpeed();}
		else if (pwr == "health") {ActivateHealth();}
		else if (pwr == "slowmo") {ActivateSlowmo();}
		else if (pwr == "airwalk") {ActivateAirwalk();}
		else if (pwr == "mini") {ActivateMini();}
		else if (pwr == "shockwave") {ActivateShockwave();}
	}

	private void SetEulerY(float angle){
		Vector3 rot = playerTransform.eulerAngles;
		rot.y = angle;
		playerTransform.eulerAngles = rot;
	}
	
	/// <summary>
	/// Turns toward yaw 270 in 9° steps chosen from the fractional Z position, so the turn
	/// completes near the middle of a unit. Coming from yaw 0 the fraction rises: 0.32 gives 306,
	/// and above 0.46 it snaps to 270. From 180 the fraction falls: 0.62 gives 243, and below 0.54
	/// it snaps. Other start headings leave the flag set until the yaw already rounds to 270.
	/// </summary>
	public void TurnUp(){
		if (System.Math.Round(playerTransform.eulerAngles.y,0) == 270){
			turningUp = false;
		} else {
			// C# % keeps the sign of z, so the absolute value is the distance past the last whole
			// unit toward zero.
			float x = Mathf.Abs(playerTransform.position.z % 1);
			if (startRot == 0 && x < 0.6f){
				if (x > 0.46f){
					turningUp = false;
					SetEulerY(270);
				} else if (x > 0.45f){
					SetEulerY(279);
				} else if (x > 0.4f){
					SetEulerY(288);
				} else if (x > 0.35f){
					SetEulerY(297);
				} else if (x > 0.3f){
					SetEulerY(306);
				} else if (x > 0.25f){
					SetEulerY(315);
				} else if (x > 0.2f){
					SetEulerY(324);
				} else if (x > 0.15f){
					SetEulerY(333);
				} else if (x > 0.1f){
					SetEulerY(342);
				} else if (x > 0.05f){
					SetEulerY(351);
				}
			}
			if (startRot == 180 && x > 0.4f){
				if (x < 0.54f){
					turningUp = false;
					playerTransform.eulerAngles = new Vector3(0, 270, 0);
				} else if (x < 0.55f){
					SetEulerY(261);
				} else if (x < 0.6f){
					SetEulerY(252);
				} else if (x < 0.65f){
					SetEulerY(243);
				} else if (x < 0.7f){
					SetEulerY(234);
				} else if (x < 0.75f){
					SetEulerY(225);
				} else if (x < 0.8f){
					SetEulerY(216);
				} else if (x < 0.85f){
					SetEulerY(207);
				} else if (x < 0.9f){
					SetEulerY(198);
				} else if (x < 0.95f){
					SetEulerY(189);
				}
			}
		}
	}
	/// <summary>
	/// Mirror of TurnUp toward yaw 90: from 0 the angle runs 9 up to 81 as the Z fraction rises
	/// past 0.05 and snaps above 0.46; from 180 it runs 171 down to 99 as the fraction falls and
	/// snaps below 0.54.
	/// </summary>
	public void TurnDown(){
		if (System.Math.Round(playerTransform.eulerAngles.y,0) == 90){
			turningDown = false;
		} else {
			float x = Mathf.Abs(playerTransform.position.z % 1);
			if (startRot == 0 && x < 0.6f){
				if (x > 0.46f){
					turningDown = false;
					SetEulerY(90);
				} else if (x > 0.45f){
					SetEulerY(81);
				} else if (x > 0.4f){
					SetEulerY(72);
				} else if (x > 0.35f){
					SetEulerY(63);
				} else if (x > 0.3f){
					SetEulerY(54);
				} else if (x > 0.25f){
					SetEulerY(45);
				} else if (x > 0.2f){
					SetEulerY(36);
				} else if (x > 0.15f){
					SetEulerY(27);
				} else if (x > 0.1f){
					SetEulerY(18);
				} else if (x > 0.05f){
					SetEulerY(9);
				}
			}
			if (startRot == 180 && x > 0.4f){
				if (x < 0.54f){
					turningDown = false;
					playerTransform.eulerAngles = new Vector3(0, 90, 0);
				} else if (x < 0.55f){
					SetEulerY(99);
				} else if (x < 0.6f){
					SetEulerY(108);
				} else if (x < 0.65f){
					SetEulerY(117);
				} else if (x < 0.7f){
					SetEulerY(126);
				} else if (x < 0.75f){
					SetEulerY(135);
				} else if (x < 0.8f){
					SetEulerY(144);
				} else if (x < 0.85f){
					SetEulerY(153);
				} else if (x < 0.9f){
					SetEulerY(162);
				} else if (x < 0.95f){
					SetEulerY(171);
				}
			}
		}
	}
	/// <summary>
	/// Turns toward yaw 180 using the fractional X position: from 270 the angle goes 261 down to
	/// 189 as the fraction falls and snaps below 0.54; from 90 it goes 99 up to 171 as the fraction
	/// rises and snaps above 0.46.
	/// </summary>
	public void TurnLeft(){
		if (System.Math.Round(playerTransform.eulerAngles.y,0) == 180){
			turningLeft = false;
		} else {
			float x = Mathf.Abs(playerTransform.position.x % 1);
			if (startRot == 270 && x > 0.4f){
				if (x < 0.54f){
					turningLeft = false;
					SetEulerY(180);
				} else if (x < 0.55f){
					SetEulerY(189);
				} else if (x < 0.6f){
					SetEulerY(198);
				} else if (x < 0.65f){
					SetEulerY(207);
				} else if (x < 0.7f){
					SetEulerY(216);
				} else if (x < 0.75f){
					SetEulerY(225);
				} else if (x < 0.8f){
					SetEulerY(234);
				} else if (x < 0.85f){
					SetEulerY(243);
				} else if (x < 0.9f){
					SetEulerY(252);
				} else if (x < 0.95f){
					SetEulerY(261);
				}
			}
			if (startRot == 90 && x < 0.6f){
				if (x > 0.46f){
					turningLeft = false;
					playerTransform.eulerAngles = new Vector3(0, 180, 0);
				} else if (x > 0.45f){
					SetEulerY(171);
				} else if (x > 0.4f){
					SetEulerY(162);
				} else if (x > 0.35f){
					SetEulerY(153);
				} else if (x > 0.3f){
					SetEulerY(144);
				} else if (x > 0.25f){
					SetEulerY(135);
				} else if (x > 0.2f){
					SetEulerY(126);
				} else if (x > 0.15f){
					SetEulerY(117);
				} else if (x > 0.1f){
					SetEulerY(108);
				} else if (x > 0.05f){
					SetEulerY(99);
				}
			}
		}
	}
	/// <summary>
	/// Turns toward yaw 0 using the fractional X position: from 270 the angle goes 279 up to 351 as
	/// the fraction falls and snaps below 0.54; from 90 it goes 81 down to 9 as the fraction rises
	/// and snaps above 0.46.
	/// </summary>
	public void TurnRight(){
		if (System.Math.Round(playerTransform.eulerAngles.y,0) == 0){
			turningRight = false;
		} else {
			float x = Mathf.Abs(playerTransform.position.x % 1);
			if (startRot == 270 && x > 0.4f){
				if (x < 0.54f){
					turningRight = false;
					SetEulerY(0);
				} else if (x < 0.55f){
					SetEulerY(351);
				} else if (x < 0.6f){
					SetEulerY(342);
				} else if (x < 0.65f){
					SetEulerY(333);
				} else if (x < 0.7f){
					SetEulerY(324);
				} else if (x < 0.75f){
					SetEulerY(315);
				} else if (x < 0.8f){
					SetEulerY(306);
				} else if (x < 0.85f){
					SetEulerY(297);
				} else if (x < 0.9f){
					SetEulerY(288);
				} else if (x < 0.95f){
					SetEulerY(279);
				}
			}				
			if (startRot == 90 && x < 0.6f){
				if (x > 0.46f){
					turningRight = false;
					playerTransform.eulerAngles = new Vector3(0, 0, 0);
				} else if (x > 0.45f){
					SetEulerY(9);
				} else if (x > 0.4f){
					SetEulerY(18);
				} else if (x > 0.35f){
					SetEulerY(27);
				} else if (x > 0.3f){
					SetEulerY(36);
				} else if (x > 0.25f){
					SetEulerY(45);
				} else if (x > 0.2f){
					SetEulerY(54);
				} else if (x > 0.15f){
					SetEulerY(63);
				} else if (x > 0.1f){
					SetEulerY(72);
				} else if (x > 0.05f){
					SetEulerY(81);
				}
			}
		}
	}
	
	/// <summary>
	/// Shifts the player dist units along the world axis of its heading when the yaw rounds to 0,
	/// 90, 180 or 270; any other yaw leaves it in place.
	/// </summary>
	public void MoveDirection(float dist){
		Vector3 pos;
		if (System.Math.Round(playerTransform.eulerAngles.y,0) == 0){
			pos = playerTransform.position;
			pos.z = pos.z + dist;
			playerTransform.position = pos;
		} else if (System.Math.Round(playerTransform.eulerAngles.y,0) == 180){
			pos = playerTransform.position;
			pos.z = pos.z - dist;
			playerTransform.position = pos;
		} else if (System.Math.Round(playerTransform.eulerAngles.y,0) == 270){
			pos = playerTransform.position;
			pos.x = pos.x - dist;
			playerTransform.position = pos;
		} else if (System.Math.Round(playerTransform.eulerAngles.y,0) == 90){
			pos = playerTransform.position;
			pos.x = pos.x + dist;
			playerTransform.position = pos;
		}
	}

    public void PostScore(float tempscore){
    }

    /// <summary>
    /// Sets achievement flags in PlayerPrefs for the given trigger; flags are only ever set to yes
    /// here.
    /// </summary>
    public void PostAchieve(string achType){
	
		int totalWorldComplete = 0;
		int totalWorldComplete1 = 0;
		int totalWorldComplete2 = 0;
		int totalWorldComplete3 = 0;
		int totalStarTime = 0;
		int totalStarHeart = 0;
		int totalStarStar = 0;
		int totalStarPower = 0;
		int totalWorldsComplete = 0;
		int i;
		int totalDangers;

		if (achType == "survivor"){
			// The global level picks the world: 1–10 is world 1, 11–20 world 2, 21–30 world 3 and
			// anything higher world 4. A world whose ten Done keys are all yes earns its flag, and
			// all four flags earn achive5.
			if (InitLevel.level <= 10){
				for (i = 1; i <= 10; i++){
					if (PlayerPrefs.GetString("1_"+i+"_Done") == "yes") totalWorldComplete++;
				}
				if (totalWorldComplete == 10) PlayerPrefs.SetString("achive1", "yes");
			} else if (InitLevel.level <= 20){
				for (i = 1; i <= 10; i++){
					if (PlayerPrefs.GetString("2_"+i+"_Done") == "yes") totalWorldComplete1++;
				}
				if (totalWorldComplete1 == 10) PlayerPrefs.SetString("achive2", "yes");
			} else if (InitLevel.level <= 30){
				for (i = 1; i <= 10; i++){
					if (PlayerPrefs.GetString("3_"+i+"_Done") == "yes") totalWorldComplete2++;
				}
				if (totalWorldComplete2 == 10) PlayerPrefs.SetString("achive3", "yes");
			} else {
				for (i = 1; i <= 10; i++){
					if (PlayerPrefs.GetString("4_"+i+"_Done") == "yes") totalWorldComplete3++;
				}
				if (totalWorldComplete3 == 10) PlayerPrefs.SetString("achive4", "yes");
			}
			if (PlayerPrefs.GetString("achive1") == "yes" && PlayerPrefs.GetString("achive2") == "yes" && PlayerPrefs.GetString("achive3") == "yes" && PlayerPrefs.GetString("achive4") == "yes"){
				PlayerPrefs.SetString("achive5", "yes");
			}
		
		} else if (achType == "acorns"){
			// Thresholds on the current acorn balance and on the lifetime total are checked
			// independently.
			int currentPower = PlayerPrefs.GetInt("power");
			int totalPower = PlayerPrefs.GetInt("totalpower");
			if (currentPower >= 300) PlayerPrefs.SetString("achive6", "yes");
			if (currentPower >= 500) PlayerPrefs.SetString("achive7", "yes");
			if (currentPower >= 1000) PlayerPrefs.SetString("achive8", "yes");
			if (currentPower >= 2000) PlayerPrefs.SetString("achive9", "yes");
			if (totalPower >= 1000) PlayerPrefs.SetString("achive12", "yes");
			if (totalPower >= 2500) PlayerPrefs.SetString("achive13", "yes");
			if (totalPower >= 5000) PlayerPrefs.SetString("achive14", "yes");

		} else if (achType == "danger"){
			// Finding every listed danger area earns the flag; hidden areas are counted the same
			// way below.
			totalDangers = 0;
			for (i = 0; i < LevelsClass.dangerList.Length; i++){
				if (PlayerPrefs.GetString("DangerFound_" + LevelsClass.dangerList[i]) == "yes") totalDangers++;
			}
			if (totalDangers == LevelsClass.dangerList.Length) PlayerPrefs.SetString("achive23", "yes");
		
		} else if (achType == "hidden"){
			int hiddenFound = 0;
			for (i = 0; i < LevelsClass.hiddenList.Length; i++){
				if (PlayerPrefs.GetString("HiddenFound_" + LevelsClass.hiddenList[i]) == "yes") hiddenFound++;
			}
			if (hiddenFound == LevelsClass.hiddenList.Length) PlayerPrefs.SetString("achive11", "yes");
		
		} else {

			// Badge tally per world. Worlds 1–3 read four badge keys per level and world 4 reads
			// three. CheckPower saves _Power only for levels 3 and 7, so worlds 1–3 can reach 10 +
			// 10 + 10 + 2 = 32 and world 4 at most 30, the values compared below. Only the world
			// being played can earn its own completion flag.
			for (i = 1; i <= 10; i++){
				if (PlayerPrefs.GetString("1_"+i+"_Heart") == "yes"){
					totalWorldComplete++;
					totalStarHeart++;
				}
				if (PlayerPrefs.GetString("1_"+i+"_Time") == "yes"){
					totalWorldComplete++;
					totalStarTime++;
				}
				if (PlayerPrefs.GetString("1_"+i+"_Star") == "yes"){
					totalWorldComplete++;
					totalStarStar++;
				}
				if (PlayerPrefs.GetString("1_"+i+"_Power") == "yes"){
					totalWorldComplete++;
					totalStarPower++;
				}
			}
			if (totalWorldComplete == 32){
				totalWorldsComplete++;
				if (MainMenu.selectedWorld == 0) PlayerPrefs.SetString("achive15", "yes");
			}		
			for (i = 1; i <= 10; i++){
				if (PlayerPrefs.GetString("2_"+i+"_Heart") == "yes"){
					totalWorldComplete1++;
					totalStarHeart++;
				}
				if (PlayerPrefs.GetString("2_"+i+"_Time") == "yes"){
					totalWorldComplete1++;
					totalStarTime++;
				}
				if (PlayerPrefs.GetString("2_"+i+"_Star") == "yes"){
					totalWorldComplete1++;
					totalStarStar++;
				}
				if (PlayerPrefs.GetString("2_"+i+"_Power") == "yes"){
					totalWorldComplete1++;
					totalStarPower++;
				}
			}		
			if (totalWorldComplete1 == 32){
				totalWorldsComplete++;
				if (MainMenu.selectedWorld == 1) PlayerPrefs.SetString("achive16", "yes");
			}
			for (i = 1; i <= 10; i++){
				if (PlayerPrefs.GetString("3_"+i+"_Heart") == "yes"){
					totalWorldComplete2++;
					totalStarHeart++;
				}
				if (PlayerPrefs.GetString("3_"+i+"_Time") == "yes"){
					totalWorldComplete2++;
					totalStarTime++;
				}
				if (PlayerPrefs.GetString("3_"+i+"_Star") == "yes"){
					totalWorldComplete2++;
					totalStarStar++;
				}
				if (PlayerPrefs.GetString("3_"+i+"_Power") == "yes"){
					totalWorldComplete2++;
					totalStarPower++;
				}
			}		
			if (totalWorldComplete2 == 32){
				totalWorldsComplete++;
				if (MainMenu.selectedWorld == 2) PlayerPrefs.SetString("achive17", "yes");
			}
			for (i = 1; i <= 10; i++){
				if (PlayerPrefs.GetString("4_"+i+"_Heart") == "yes"){
					totalWorldComplete3++;
					totalStarHeart++;
				}
				if (PlayerPrefs.GetString("4_"+i+"_Time") == "yes"){
					totalWorldComplete3++;
					totalStarTime++;
				}
				if (PlayerPrefs.GetString("4_"+i+"_Star") == "yes"){
					totalWorldComplete3++;
					totalStarStar++;
				}
			}		
			if (totalWorldComplete3 == 30){
				totalWorldsComplete++;
				if (MainMenu.selectedWorld == 3) PlayerPrefs.SetString("achive18", "yes");
			}		
			// Completing all four worlds earns achive19 and sets the Champion flags once.
			if (totalWorldsComplete == 4) {
				PlayerPrefs.SetString("achive19", "yes");
				if (PlayerPrefs.GetString("Champion_popup") != "yes"){
					PlayerPrefs.SetString("Champion_popup", "yes");
					PlayerPrefs.SetString("Champion", "yes");
				}
			}
			// Category totals span every world read: hearts, times and stars can reach 40 over 4 ×
			// 10 levels, and power 6 over 3 × 2. Each is awarded only for its matching trigger.
			if (totalStarHeart == 40 && achType == "heart") PlayerPrefs.SetString("achive20", "yes");
			if (totalStarTime == 40 && achType == "time") PlayerPrefs.SetString("achive21", "yes");
			if (totalStarStar == 40 && achType == "star") PlayerPrefs.SetString("achive22", "yes");
			if (totalStarPower == 6 && achType == "power") PlayerPrefs.SetString("achive10", "yes");
		}
    }
}
