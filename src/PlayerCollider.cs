/*
 * Reacts to the player entering and leaving trigger colliders by writing movement state into
 * static CharController fields: move type, turning flags, blocking, friction, belt speed, pickups
 * and landing damage. Collider names pick the behaviour, so the order of the name tests in
 * OnTriggerEnter decides which branch a name reaches. A name containing "start" or "stop" is
 * caught before the exact-name branches further down. Riding moving blocks and floors is tracked
 * with static counters that enter increments and exit decrements, and FixedUpdate carries the
 * player along with the block. Start must run first, because it resets these statics and looks up
 * the objects the handlers use.
 */
using UnityEngine;

[System.Serializable]
public class PlayerCollider : MonoBehaviour {

	public AudioClip successClip;
	
	/// <summary>
	/// Added to CharController.groundFriction on "ice_start" and taken off on "ice_stop" or on
	/// leaving "CubeGroundIce_Prefab".
	/// </summary>
	private int ICE_FRICTION = 4;
	/// <summary>
	/// Belt push per physics step, written to beltSpeedX or beltSpeedZ with a sign set by the
	/// belt's rotation.
	/// </summary>
	private float BELT_SPEED = 0.02f;

	private ObjectProperties dangerProperties;
	private CharController charContrObj;
	
	private GameObject acornObj;
	private GameObject powerObj;
	/// <summary>
	/// Set while a collected acorn or power-up plays its pickup animation; FixedUpdate hides the
	/// object and clears the flag once the animation stops.
	/// </summary>
	private bool acornTaken;
	private bool powerTaken;
	private float lerpCount;
 	private bool rammed;
	private AudioSource hitAudio; 

	private GameObject infoDropShadow;
	private Transform infoDropShadowTransform;
	
	/// <summary>
	/// Block the player is riding; FixedUpdate reads its position each step.
	/// </summary>
	public static Transform movingBlock;
	/// <summary>
	/// movingX, movingY and movingZ hold the block position from the previous step, so the
	/// difference gives how far the block moved.
	/// </summary>
	public static float movingX;
	public static float movingY;
	public static float movingZ;
	public static bool isInstable;
	/// <summary>
	/// isMoving means riding a block; isMovingStart and isMovingEnd mean the player is inside the
	/// block's start or stop trigger, where leaving the block must not cause a fall.
	/// </summary>
	public static bool isMoving;
	public static bool isMovingStart;
	public static bool isMovingEnd;
	/// <summary>
	/// Set by "moving_block_stop_skate"; while set, leaving any moving block makes the player fall.
	/// </summary>
	public static bool isSkating;
	/// <summary>
	/// Number of moving-floor triggers the player is inside; when it drops to zero or below on
	/// exit, the player falls.
	/// </summary>
	public static int movingFloor;
	/// <summary>
	/// Number of moving-block triggers overlapped, so that leaving one of two overlapping pieces
	/// does not cause a fall.
	/// </summary>
	public static int movingBlockCounter;
	/// <summary>
	/// Number of belts overlapped; belt speed is cleared only when this returns to zero.
	/// </summary>
	public static int beltCounter;
	public static Transform myTransform;

	public static DangerCollider playerObj;

	/// <summary>
	/// Slot 0 holds the help panel for the current level and slot 1 is used only on
	/// Scene_Forest_01; the Tutorial triggers index into it.
	/// </summary>
	public static GameObject[] helpIngame;
	private SpriteText textHelpOk1;
	private SpriteText textHelpOk2;
	private SpriteText textHelpOk3;
	private SpriteText textHelpOk4;
	private SpriteText textIGHelp1;
	private SpriteText textIGHelp2;
	private SpriteText textIGHelp3;
	private SpriteText textIGHelp3_2;
	private SpriteText textIGHelp4;

	/// <summary>
	/// Statics are reset here because they outlive the scene and would otherwise carry riding or
	/// skating state into the next level.
	/// </summary>
	public void  Start (){
		helpIngame = new GameObject[2];
		playerObj = GameObject.Find ("hip_skin_null").GetComponent("DangerCollider") as DangerCollider;
		hitAudio = GameObject.Find("hip_skin_null").GetComponent("AudioSource") as AudioSource;
		charContrObj = GameObject.Find("Player").GetComponent("CharController") as CharController;
		
		infoDropShadow = GameObject.Find ("InfoText-DropShadow");
		infoDropShadowTransform = infoDropShadow.transform;
		Vector3 shadowPosition = infoDropShadowTransform.position;
		// Moves the drop-shadow text by (+0.02, -0.04, +0.08) from its scene position, once per
		// Start.
		shadowPosition.x = shadowPosition.x + 0.02f;
		shadowPosition.y = shadowPosition.y - 0.04f;
		shadowPosition.z = shadowPosition.z + 0.08f;
		infoDropShadowTransform.position = shadowPosition;
		
		// Each help level fills its panel labels from LanguageClass.myStrings and hides the panels
		// until a Tutorial trigger shows them.
		if (MainMenu.selectedLevelText == "Scene_Forest_01") {
			textHelpOk1 = GameObject.Find ("/UI_Help_1_Ingame/UI_Button1OK/control_text").GetComponent("SpriteText") as SpriteText;
			textHelpOk2 = GameObject.Find ("/UI_Help_2_Ingame/UI_Button2OK/control_text").GetComponent("SpriteText") as SpriteText;
			textHelpOk1.Text = (string)LanguageClass.myStrings["help_ok1"];
			textHelpOk2.Text = (string)LanguageClass.myStrings["help_ok2"];

			textIGHelp1 = GameObject.Find ("UI_Help1Label").GetComponent("SpriteText") as SpriteText;
			textIGHelp2 = GameObject.Find ("UI_Help2Label").GetComponent("SpriteText") as SpriteText;
			textIGHelp1.Text = (string)LanguageClass.myStrings["ig_help_1"];
			textIGHelp2.Text = (string)LanguageClass.myStrings["ig_help_2"];

			helpIngame = new GameObject[2];
			helpIngame[0] = GameObject.Find ("UI_Help_1_Ingame");
			helpIngame[1] = GameObject.Find ("UI_Help_2_Ingame");
			
			helpIngame[0].SetActiveRecursively(false);
			helpIngame[1].SetActiveRecursively(false);
			
		}
		if (MainMenu.selectedLevelText == "Scene_Forest_03") {
			textHelpOk3 = GameObject.Find ("/UI_Help_3_Ingame/UI_Button3OK/control_text").GetComponent("SpriteText") as SpriteText;
			textIGHelp3 = GameObject.Find ("UI_Help3Label").GetComponent("SpriteText") as SpriteText;
			textIGHelp3_2 = GameObject.Find ("UI_Help3_2Label").GetComponent("SpriteText") as SpriteText;
			textHelpOk3.Text = (string)LanguageClass.myStrings["help_ok3"];
			textIGHelp3.Text = (string)LanguageClass.myStrings["ig_help_3"];
			textIGHelp3_2.Text = (string)LanguageClass.myStrings["ig_help_3_2"];

			helpIngame = new GameObject[2];
			helpIngame[0] = GameObject.Find ("UI_Help_3_Ingame");
			helpIngame[0].SetActiveRecursively(false);
		}
		if(MainMenu.selectedLevelText == "Scene_Forest_04" || MainMenu.selectedLevelText == "Scene_Forest_09" || MainMenu.selectedLevelText == "Scene_Forest_10") {
			textHelpOk4 = GameObject.Find ("/UI_Help_4_Ingame/UI_Button4OK/control_text").GetComponent("SpriteText") as SpriteText;
			textIGHelp4 = GameObject.Find ("UI_Help4Label").GetComponent("SpriteText") as SpriteText;
			textHelpOk4.Text = (string)LanguageClass.myStrings["help_ok4"];
			textIGHelp4.Text = (string)LanguageClass.myStrings["ig_help_4"];

			helpIngame = new GameObject[2];
			helpIngame[0] = GameObject.Find ("UI_Help_4_Ingame");
			helpIngame[0].SetActiveRecursively(false);
		}
	
		
		isMoving = false;
		isMovingStart = false;
		isMovingEnd = false;
		isInstable = false;
		isSkating = false;
		movingFloor = 0;
		movingBlockCounter = 0;
		beltCounter = 0;
		myTransform = transform;
		powerTaken = false;
		acornTaken = false;
		rammed = false;
		lerpCount = 0.01f;
		
	}


	public void  FixedUpdate (){
		// Carries the player by the block's movement since the last step. Example: the block moves
		// from x 5.0 to 5.2, so the player's x grows by 0.2.
		if(isMoving && !isMovingEnd) {
			// While airwalking the player is not carried, but the stored position still updates
			// below, so no jump builds up for when airwalk ends.
			if(CharController.timerAirwalk == 0) {
				Vector3 playerPosition = CharController.playerTransform.position;
				playerPosition.x = playerPosition.x - (movingX - movingBlock.position.x);
				playerPosition.y = playerPosition.y - (movingY - movingBlock.position.y);
				playerPosition.z = playerPosition.z - (movingZ - movingBlock.position.z);
				CharController.playerTransform.position = playerPosition;
			}
			movingX = movingBlock.position.x;
			movingY = movingBlock.position.y;
			movingZ = movingBlock.position.z;
		}
		
		if(acornTaken) {
			if (!acornObj.animation.isPlaying) {
				acornObj.SetActiveRecursively(false);
				acornTaken = false;
			}
		}
		if(powerTaken) {
			if (!powerObj.animation.isPlaying) {
				powerObj.SetActiveRecursively(false);
				powerTaken = false;
			}
		}
	}


	/// <summary>
	/// Clears all four turning flags so that a path trigger leaves only one direction set.
	/// </summary>
	public void ResetTurning () {
		CharController.turningUp = false;
		CharController.turningDown = false;
		CharController.turningLeft = false;
		CharController.turningRight = false;
	}

	public void OnTriggerEnter (Collider other){
		// Triggers on the player's own "hip_skin_null" collider are skipped.
		if (other.name != "hip_skin_null") {
			// COLLIDERS ON PATHS
			if (other.name.IndexOf("path") != -1) {
				// Sets the turn direction CharController.
				if (other.name == "path_left" || other.name == "path_up" || other.name == "path_down" || other.name == "path_right") {
					ResetTurning();
					if (other.name == "path_left") CharController.turningLeft = true;
					else if(other.name == "path_right") CharController.turningRight = true;
					else if(other.name == "path_up") CharController.turningUp = true;
					else if(other.name == "path_down") CharController.turningDown = true;
				} else if (other.name == "path_block") CharController.hardBlocked = true;
				else if (other.name.IndexOf("path_turn") != -1) if(CharController.moveType == "fall" || CharController.moveType == "flying") {
					if (other.name == "path_turn_0") CharController.playerTransform.eulerAngles = new Vector3(0, 0, 0);
					else if (other.name == "path_turn_90") CharController.playerTransform.eulerAngles = new Vector3(0, 90, 0);
					else if (other.name == "path_turn_180") CharController.playerTransform.eulerAngles = new Vector3(0, 180, 0);
					else if (other.name == "path_turn_270") CharController.playerTransform.eulerAngles = new Vector3(0, 270, 0);
					ResetTurning();
				}
				if (other.name == "path_dead") {
					// The dead check stops the game-over sequence from running twice when the
					// player touches several death triggers.
					if (!CharController.dead) {
						CameraFollow.stopCamera = true;
						if(CharController.moveType == "fall") Camera.main.audio.PlayOneShot(charContrObj.playerFallClip);
						CharController.moveType = "diecatch";
						charContrObj.GameOver();
					}
				} 
				if (other.name == "path_dangr") {
					// Only plays and counts when this level's PlayerPrefs key is not "yes"; the
					// shown count is the stored total plus one, out of 9.
					if (PlayerPrefs.GetString ("DangerFound_"+InitLevel.level) != "yes") {
						other.audio.Play ();
						CharController.pathDanger = true;
						if (MainMenu.currLang == "french") MessageManager.Instance().Message("PlayerHealth", "Zone de danger passée !\n " + (PlayerPrefs.GetInt ("dangerareas")+1) + " / 9");
						else MessageManager.Instance().Message("PlayerHealth", "Survived dangerous area!\n " + (PlayerPrefs.GetInt ("dangerareas")+1) + " / 9");
					}
				}
				if (other.name == "path_hidden") {
					// Same as the danger zone, but for hidden areas, out of 10.
					if (PlayerPrefs.GetString ("HiddenFound_"+InitLevel.level) != "yes") {
						other.audio.Play ();
						CharController.foundHidden = true;
						if (MainMenu.currLang == "french") MessageManager.Instance().Message("PlayerHealth", "Zone secrète !\n" + (PlayerPrefs.GetInt ("hiddenareas")+1) + " / 10");
						else MessageManager.Instance().Message("PlayerHealth", "Hidden area!\n" + (PlayerPrefs.GetInt ("hiddenareas")+1) + " / 10");
					}
				}
					
				// Runs for every path trigger and stores the current yaw rounded to whole degrees.
				CharController.startRot = (int)System.Math.Round(CharController.playerTransform.eulerAngles.y,0);
			} 
			
			// OBSTACLE COLLIDERS
			else if (other.name.IndexOf("start") != -1) {
				// Start triggers switch the move type and restart the animation; most skip this
				// while falling, so a fall is not cut short.
				if(other.name.IndexOf("jump1") != -1 && CharController.moveType != "fall") {
					CharController.moveType = "jump1";
					CharController.speedStep = 0;
					PlayAnimation();
					isSkating = false;
					isMoving = false;
					isInstable = false;
				}
				else if (other.name.IndexOf("fall") != -1) {
					if (CharController.moveType != "fall") {
						CharController.moveType = "fall";
						CharController.deltaY = -0.1f;
						PlayAnimation();
					}
				} else if (other.name.IndexOf("slope") != -1) {
					if (CharController.moveType != "slope") {
						CharController.moveType = "slope";
						CharController.slopeSpeed = 0;
						CharController.deltaY = -0.1f;
						PlayAnimation();
					}
				} else if (other.name.IndexOf("climb") != -1) {
					if(CharController.moveType != "fall") {
						// An active mini power-up is ended before climbing starts.
						if (CharController.timerMini != 0) {
							charContrObj.DeactivateMini();
							CharController.timerMini = 0;
						}
						CharController.moveType = "climb_start";
						CharController.deltaY = 0.001f;
						CharController.speedStep = 0;
						PlayAnimation();
						isMoving = false;
						isInstable = false;
					}
				} else if (other.name == "moving_block_start") {
					isMovingStart = true;
					movingBlockCounter = 1;
					isInstable = true;
				} else if (other.name == "moving_floor_start") {
					movingFloor = 1;
					isInstable = true;
				} else if (other.name == "start_end") {
					CharController.finished = true;
					CharController.speedStep = 0;
				} else if (other.name == "ice_start") {
					// Adds ice friction; the matching stop or exit trigger takes it off again.
					CharController.groundFriction = CharController.groundFriction + ICE_FRICTION;
				}
			} else if (other.name == "block_fall") Fall();
			else if (other.name.IndexOf("stop") != -1) {
				if(other.name.IndexOf("fall") != -1) {
					// A landing trigger only acts while falling or flying; damage applies only to
					// a real fall.
					if(CharController.moveType == "fall" || CharController.moveType == "flying") {
						if(CharController.moveType == "fall") {
							float damage = -CharController.deltaY*20;
							// Damage is round((20·fall speed)² − 27). Example: deltaY −0.3 gives
							// 6, then 36 − 27 = 9 damage; deltaY −0.25 gives 25 − 27 = −2, so no
							// damage. A Fall() speed of −0.1 never hurts.
							damage = (float)System.Math.Round(damage*damage - 27, 0);
							if(damage > 0) playerObj.DealDamage(damage);
						}
						CharController.playerTransform.animation.Play("land");
						CharController.moveType = "land";
						CharController.speedStep = 0;
						CharController.deltaY = 0;
					}
				} else if(other.name.IndexOf("wings") != -1 && CharController.timerAirwalk != 0) {
					// Landing on a wings stop happens only while airwalk is active and the player
					// is falling.
					if(CharController.moveType == "fall") {
						CharController.playerTransform.animation.Play("land");
						CharController.moveType = "land";
						CharController.speedStep = 0;
						CharController.deltaY = 0;
					} 
				} else if(other.name.IndexOf("slope") != -1) {
							// Leaving a slope resumes walking at full speed.
							CharController.moveType = "walk";
							CharController.speedStep = CharController.speedStepMax;
							CharController.deltaY = 0;
							
							Vector3 tempPosition = CharController.playerTransform.position;
							// Snaps the height to the nearest whole unit so the slope leaves no
							// fractional ground level.
							tempPosition.y = (float)System.Math.Round(tempPosition.y);
							CharController.playerTransform.position = tempPosition;
							PlayAnimation();
				} else if (other.name == "moving_block_stop") {
					// Marks the player as inside the stop zone, so leaving the block from here
					// does not cause a fall.
					isMovingEnd = true;
					isMoving = false;
					isInstable = false;
				} else if (other.name == "moving_block_stop_skate") {
					isMovingEnd = true;
					isMoving = false;
					isSkating = true;
					isInstable = false;
				} else if (other.name == "moving_floor_stop") {
					movingFloor ++;
					isInstable = false;
				} else if (other.name.IndexOf("climb") != -1) {
					if(CharController.moveType != "fall") {
						CharController.moveType = "climb_stop";
						CharController.speedStep = 0;
						CharController.deltaY = 0;
						PlayAnimation();
					}
				} else if(other.name == "ice_stop") CharController.groundFriction = CharController.groundFriction - ICE_FRICTION;
			} else if (other.name == "springboard_ctrl_platta") {
				// The platform blocks the player unless its root ObjectProperties says it is
				// passable.
				dangerProperties = other.transform.root.GetComponent("ObjectProperties") as ObjectProperties;
				if(!dangerProperties.passable) CharController.blocked = true;
				else CharController.blocked = false;
			} else if (other.name == "danger_Murbracka_ctrl") {
				Transform tempTransform = other.transform;
				dangerProperties = tempTransform.root.GetComponent("ObjectProperties") as ObjectProperties;
				// A damaging hit pushes the player one unit along the trigger's forward axis and
				// starts a slow fall at −0.03. It also makes the object passable, so the check
				// below unblocks the player.
				if(dangerProperties.dealingDamage) {
					CharController.playerTransform.position = CharController.playerTransform.position + 1*tempTransform.forward;
					CharController.deltaY = -0.03f;
					CharController.moveType = "fall";
					CharController.playerTransform.animation.CrossFade(CharController.moveType);
					CharController.blocked = false;
					dangerProperties.passable = true;
					hitAudio.Play ();
				}
				if(!dangerProperties.passable) CharController.blocked = true;
				else CharController.blocked = false;
			// MOVING BLOCKS AND FLOORS
			} else if (other.name == "climb_jump" && CharController.moveType != "fall") {
				CharController.moveType = "climb_jump";
			} else if (other.name == "moving_block" && CharController.moveType != "fall" && CharController.moveType.IndexOf("climb") == -1) {
				if (!isMoving) {
					var tempMoving = other.gameObject.GetComponent("MovingBlock") as MovingBlock;
					var isDangerous = false;
					// A block moving on x is not boarded if the player faces along z (forward.x
					// close to 0), and the same holds for z. OnTriggerExit repeats this test, so
					// the counter stays balanced.
					if (tempMoving.xSpeed != 0) if (myTransform.forward.x < 0.01f && myTransform.forward.x > -0.01f) isDangerous = true;
					if (tempMoving.zSpeed != 0) if (myTransform.forward.z < 0.01f && myTransform.forward.z > -0.01f) isDangerous = true;

					if (!isDangerous) {
						movingBlockCounter ++;
						isMoving = true;
						movingBlock = other.transform;
						movingX = movingBlock.position.x;
						movingY = movingBlock.position.y;
						movingZ = movingBlock.position.z;
					}
				}
			} else if (other.transform.root.name == "moving_floor") {
				// Any collider whose root is named "moving_floor" counts one more floor contact.
				movingFloor ++;
			} else if (other.name == "rolling_belt") {
				beltCounter ++;
				Transform tempBelt = other.transform;
				// The belt's yaw, rounded to whole degrees, sets the push: 0 gives +Z, 180 gives
				// −Z, 270 gives −X and 90 gives +X. Other angles leave the speeds unchanged.
				if (System.Math.Round(tempBelt.eulerAngles.y,0) == 0) CharController.beltSpeedZ = BELT_SPEED;
				else if (System.Math.Round(tempBelt.eulerAngles.y,0) == 180) CharController.beltSpeedZ = -BELT_SPEED;
				else if (System.Math.Round(tempBelt.eulerAngles.y,0) == 270) CharController.beltSpeedX = -BELT_SPEED;
				else if (System.Math.Round(tempBelt.eulerAngles.y,0) == 90) CharController.beltSpeedX = BELT_SPEED;
			} else if (other.name.IndexOf("ingame_powerup") != -1) {
				// Stays null if the name matches no known power-up, and then the message has no
				// name part.
				string powerupName = null;
				if(other.name == "ingame_powerup_speed") {
					CharController.powerupString = "speed";
					powerupName = "Speed";
				} else if (other.name == "ingame_powerup_health") {
					CharController.powerupString = "health";
					powerupName = "Health";
				} else if (other.name == "ingame_powerup_slowmo") {
					CharController.powerupString = "slowmo";
					powerupName = "Slowmotion";
				} else if (other.name == "ingame_powerup_airwalk") {
					CharController.powerupString = "airwalk";
					powerupName = "Airwalk";
				} else if (other.name == "ingame_powerup_mini") {
					CharController.powerupString = "mini";
					powerupName = "Mini";
				} else if (other.name == "ingame_powerup_shockwave") {
					CharController.powerupString = "shockwave";
					powerupName = "Shockwave";
				}
				other.transform.animation.Play("powerup_taken");
				other.audio.Play();
				// Lets FixedUpdate hide the pickup once "powerup_taken" stops playing.
				powerTaken = true;
				powerObj = other.gameObject;
				if (MainMenu.currLang == "french") MessageManager.Instance().Message("PlayerHealth", powerupName + " power-up trouvé !");
				else MessageManager.Instance().Message("PlayerHealth", powerupName + " powerup found!");
			} else if (other.name.IndexOf("acorn") != -1) {
				other.transform.animation.Play("acorn_taken");
				// The count is read after the six-character prefix. Example: "acorn_5" gives "5",
				// so 5 acorns are added.
				CharController.acornStash = (int)(CharController.acornStash + float.Parse(other.name.Substring(6), System.Globalization.CultureInfo.InvariantCulture));
				other.audio.Play();
				// Only one acorn object is tracked, so a previous acorn still animating is hidden
				// at once.
				if (acornTaken) acornObj.SetActiveRecursively(false);
				acornTaken = true;
 				acornObj = other.gameObject;
 				
				var tempAcorn = acornObj.GetComponent("Acorn") as Acorn;
				// Records the acorn's tag at the next free index in acornStashTag.
				CharController.acornStashTag[CharController.acornStashCounter] = tempAcorn.myTag;
 				CharController.acornStashCounter ++;

				if (MainMenu.currLang == "french") MessageManager.Instance().Message("PlayerHealth", other.name.Substring(6) + " glands supplémentaires trouvés !");
				else MessageManager.Instance().Message("PlayerHealth", other.name.Substring(6) + " extra Acorns found!");
			} else if (other.name.IndexOf("Tutorial") != -1) {
				if (other.name == "Tutorial_1") {
					if (PlayerPrefs.GetString ("ingamehelp_1") != "yes") {
						// Pauses the game with timeScale 0 while the help panel shows; the
						// PlayerPrefs key makes each tutorial appear only once.
						Time.timeScale = 0.0f;
						helpIngame[0].SetActiveRecursively(true);
						PlayerPrefs.SetString ("ingamehelp_1", "yes");
					}
				}
				if (other.name == "Tutorial_2") {
					if (PlayerPrefs.GetString ("ingamehelp_2") != "yes") {
						Time.timeScale = 0.0f;
						helpIngame[1].SetActiveRecursively(true);
						PlayerPrefs.SetString ("ingamehelp_2", "yes");
					}
				}
				if (other.name == "Tutorial_3") {
					if (PlayerPrefs.GetString ("ingamehelp_3") != "yes") {
						Time.timeScale = 0.0f;
						// Tutorials 3 and 4 use slot 0, because Start puts those levels' panel
						// there.
						helpIngame[0].SetActiveRecursively(true);
						PlayerPrefs.SetString ("ingamehelp_3", "yes");
					}
				}
				if (other.name == "Tutorial_4") {
					if (PlayerPrefs.GetString ("ingamehelp_4") != "yes") {
						Time.timeScale = 0.0f;
						helpIngame[0].SetActiveRecursively(true);
						PlayerPrefs.SetString ("ingamehelp_4", "yes");
					}
				}
				
			}
			// FINISH LINE
			else if (other.name == "FinishCollider") {
				// Finishing stops movement, stops the world music and plays the success clip once
				// on this object's AudioSource.
				CharController.playerTransform.animation.CrossFade("finish");
				CharController.moveType = "none";
				CharController.speedStep = 0;
				
				CharController.worldMusic.audio.Stop();
				this.audio.PlayOneShot(successClip);
			}
		}
	}

	public void OnTriggerExit (Collider other){
		if (other.name == "moving_block_start") {
			movingBlockCounter --;
			isMovingStart = false;
			// Leaving the start zone with no block counted, not riding and not airwalking drops
			// the player, unless they are flying.
			if (movingBlockCounter <= 0 && !isMoving && CharController.timerAirwalk == 0) {
				if (CharController.moveType != "flying") {
					Fall();
					isInstable = false;
				}
				isMovingEnd = false;
				isMoving = false;
			}
		} else if (other.name == "moving_block_stop") {
			isMovingEnd = false;
			movingBlockCounter = 0;
		} else if (other.name == "moving_block_stop_skate") {
			isMovingEnd = false;
			movingBlockCounter = 0;
			isSkating = false;
		} else if (other.name == "moving_block") {
			// Mirrors the entry test, so only a block that was boarded lowers the counter.
			if (isMoving) {
				var tempMoving = other.gameObject.GetComponent("MovingBlock") as MovingBlock;
				var isDangerous = false;
				if (tempMoving.xSpeed != 0) if (myTransform.forward.x < 0.01f && myTransform.forward.x > -0.01f) isDangerous = true;
				if (tempMoving.zSpeed != 0) if (myTransform.forward.z < 0.01f && myTransform.forward.z > -0.01f) isDangerous = true;
				if (!isDangerous) {
					movingBlockCounter --;
					isMoving = false;
					// The player falls only when no block, start zone or stop zone still holds
					// them.
					if (movingBlockCounter <= 0 && !isMovingStart && !isMovingEnd && CharController.timerAirwalk == 0) {
						Fall();
						isMovingEnd = false;
						isInstable = false;
					}
				}
			}
			// While skating, leaving any moving block causes a fall, even one that was never
			// boarded.
			if (isSkating) {
				Fall();
				isMovingEnd = false;
			}
		} else if (other.transform.root.name.IndexOf("moving_floor") != -1) {
			// Leaving a moving floor's start trigger or the floor itself lowers the count. The
			// floor is not counted down for "fall_stop" or while climbing.
			if (other.name == "moving_floor_start") movingFloor --;
			else {
				if (other.transform.root.name == "moving_floor") {
					if (other.name != "fall_stop") {
						if (CharController.moveType.IndexOf("climb") == -1) movingFloor --;
					}
				}
			}
			// The stop trigger clears the count outright; otherwise a count at or below zero drops
			// the player, unless they are airwalking.
			if (other.name == "moving_floor_stop") movingFloor = 0;
			else if (movingFloor <= 0 && CharController.timerAirwalk == 0) {
				Fall();
				isInstable = false;
			}
		}
		
		if (other.name == "CubeGroundIce_Prefab") CharController.groundFriction = CharController.groundFriction - ICE_FRICTION;
		else if (other.name == "rolling_belt") {
			beltCounter --;
			// Speeds reset only after the last overlapping belt is left, so moving between
			// touching belts keeps the push.
			if (beltCounter == 0) {
				CharController.beltSpeedX = 0;
				CharController.beltSpeedZ = 0;
			}
		}
		
		// Leaving a path_block trigger clears hardBlocked.
		if (other.name == "path_block") CharController.hardBlocked = false;
	}

	/// <summary>
	/// Starts a fall: sets the move type, cross-fades the "fall" clip and sets the downward speed
	/// to −0.1.
	/// </summary>
	public void  Fall (){
		CharController.moveType = "fall";
		CharController.playerTransform.animation.CrossFade(CharController.moveType);
		CharController.deltaY = -0.1f;
	}

	public void PlayAnimation () {
		// The move type doubles as the animation clip name; with the mini power-up active, "jump1"
		// becomes "jump1_mini".
		var tempMoveType = CharController.moveType;
		if(CharController.timerMini > 0 && tempMoveType == "jump1") tempMoveType = "jump1_mini";
					// The speed is set before the cross-fade, so the new clip plays at
					// CharController.animationSpeed.
					CharController.playerTransform.animation[tempMoveType].speed = CharController.animationSpeed;
					CharController.playerTransform.animation.CrossFade(tempMoveType);
	}

}
