/*
 * Handles a player body part touching level hazards and applies the resulting damage. On trigger
 * entry it filters out markers and non-hazards, reads ObjectProperties from a hazard whose root
 * name contains "danger", deals damage scaled by CharController.dmgModifier and sets
 * CharController.blocked from the hazard's passable flag. DealDamage lowers the shared
 * CharController.health, tints the renderer, places the floating damage text and posts a message,
 * after which FixedUpdate drifts the text upward and restores the tint. Start must run first,
 * since it caches the text transforms and the health-bar frames the other methods use.
 */
using UnityEngine;

[System.Serializable]
public class DangerCollider : MonoBehaviour {

	GameObject dropShadow;
	private GameObject damageText;
	private Transform dropShadowTransform;
	private Transform damageTextTransform;
	private Renderer playerRenderer;
	private float damageTime;
	private Transform rootTrans;
	private Transform myTrans;
	private float damageTextTimer;

	[System.NonSerialized]
	public static bool immune;

	/// <summary>
	/// The frames are static so the static CheckHealthbar can reach them, and every instance's
	/// Start reassigns the same three fields.
	/// </summary>
	[System.NonSerialized]
	public static GameObject healthBar1;

	[System.NonSerialized]
	public static GameObject healthBar2;

	[System.NonSerialized]
	public static GameObject healthBar3;

	public virtual void Start () {
		playerRenderer = renderer;
		damageText = GameObject.Find("DamageText");
		dropShadow = GameObject.Find("DamageText-DropShadow");
		healthBar1 = GameObject.Find("UI_HealthBarFrame1");
		healthBar2 = GameObject.Find("UI_HealthBarFrame2");
		healthBar3 =  GameObject.Find("UI_HealthBarFrame3");
		rootTrans = transform.root;
		myTrans = transform;
		damageTextTransform = damageText.transform;
		dropShadowTransform = dropShadow.transform;
		damageTextTimer = 0;
		immune = false;
	}
	
	public virtual void FixedUpdate () {
		// While the two-second text window is open, the text and its shadow rise 1.2 units per
		// second, which is about 2.4 units over the whole window.
		if (damageTextTimer > Time.timeSinceLevelLoad && dropShadow != null) {
			Vector3 textPosition = damageTextTransform.position;
			textPosition.y = textPosition.y + (1.2f * Time.deltaTime);
			damageTextTransform.position = textPosition;
			Vector3 shadowPosition = dropShadowTransform.position;
			shadowPosition.y = shadowPosition.y + (1.2f * Time.deltaTime);
			dropShadowTransform.position = shadowPosition;
		}
		
		// The hit tint clears 0.2 s after the last hit, and from then on the colour is set to
		// white on every physics step.
		if (Time.time > damageTime + 0.2f) playerRenderer.material.color = Color.white;
	}

	public virtual void OnTriggerEnter (Collider other) {
		// Colliders named with "path", "start" or "stop", the player object itself, and any
		// contact while the player is dead are ignored.
		if (other.name.IndexOf ("path") == -1 	&& 
			other.name.IndexOf ("start") == -1 	&&
			other.name.IndexOf ("stop") == -1 	&&
			CharController.dead == false && 
			other.name != "Player"){
			
			// If this collider sits at least 1.1 units from the root on y, or 2 units on x or z,
			// the hit only counts while the left mouse button is held. For example, a y offset of
			// 1.5 with no button pressed returns early.
			if (Mathf.Abs(myTrans.position.y - rootTrans.position.y) >= 1.1f ||
    		Mathf.Abs(myTrans.position.x - rootTrans.position.x) >= 2 ||
    		Mathf.Abs(myTrans.position.z - rootTrans.position.z) >= 2) if (Input.GetMouseButton(0) == false) { return; }
			
			Transform collideWithTrans = other.transform;
			
			ObjectProperties damageProperties;
			// Properties come from the hazard's root first and fall back to the touched collider.
			if (collideWithTrans.root.name.IndexOf ("danger")!=-1) { 
				damageProperties = collideWithTrans.root.GetComponent("ObjectProperties") as ObjectProperties;
			
				if (damageProperties == null) damageProperties = other.GetComponent("ObjectProperties") as ObjectProperties;
			
			
				// These named hazards return before any damage is dealt and before blocked is
				// updated.
				if (other.name == "danger_MovingPlat_mesh") return;
				if (other.name == "danger_Murbracka_ctrl") return;	
				if (other.name == "springboard_ctrl_platta") return;
				if (other.name == "danger_lavafloor") return;
				if (other.name == "danger_trapdoor") return;
				if (other.name == "danger_catapult_activated") return;
				if (other.name == "danger_catapult") return;
			
				// Clearing the flag means that a further entry deals no damage here until the flag
				// is true again. The damageTimer is set to 0.5 s ahead.
				if (damageProperties.dealingDamage == true) {
					// For example, a damage of 10 with a modifier of 1.5 deals 15.
					var damageToDeal = damageProperties.damage * CharController.dmgModifier;
					DealDamage(damageToDeal);
					damageProperties.dealingDamage = false;
					damageProperties.damageTimer = Time.time + 0.5f;
				}
			

			
				if (damageProperties.passable == false) CharController.blocked = true;
				else CharController.blocked = false;
			}
		}
	}
	
	public virtual void OnTriggerExit (Collider other) {
		// Only the hip collider clears blocked, and only when it leaves a hierarchy whose root
		// name contains "danger".
		if (this.name == "hip_skin_null") {
			if (other.transform.root.name.IndexOf("danger")!= -1) CharController.blocked = false;
		}
	}
	
	public virtual void EndTween () {
		rootTrans.animation.CrossFade("land");
		CharController.moveType = "land";
	}
	
	public virtual void DealDamage (float dmg) {
	
		// Once the player has finished or died, hits have no effect at all.
		if (CharController.finished == false && CharController.dead == false) {
	
			// A zero amount still shows the text and sends the message, but it plays no sound and
			// leaves health unchanged.
			if (dmg != 0) {
				CharController.playerHits++;
		    	audio.Play();
		    	CharController.speedStep=0;
		    	playerRenderer.material.color = new Color(1, 0.5f, 0.5f);
		    	CharController.health-=dmg;
		    	// The bar value is health divided by the stored maximum. For example, 45 / 90
		    	// gives 0.5.
		    	CharController.healthInst.Value = CharController.health / (PlayerPrefs.GetInt("health"));
			}
		    
		    // Each hit moves the text back to a fixed start point. The shadow is then offset from
		    // it by (+0.02, -0.04, +0.08).
		    damageTextTransform.position = new Vector3(2, 4, -23); 
			dropShadowTransform.position = damageTextTransform.position;
			Vector3 shadowPosition = dropShadowTransform.position;
			shadowPosition.x      = shadowPosition.x + 0.02f; 
		    dropShadowTransform.position = shadowPosition;
			shadowPosition = dropShadowTransform.position;
		    shadowPosition.y      = shadowPosition.y - 0.04f; 
		    dropShadowTransform.position = shadowPosition;
			shadowPosition = dropShadowTransform.position;
		    shadowPosition.z      = shadowPosition.z + 0.08f; 
		    dropShadowTransform.position = shadowPosition;
		    
			MessageManager.Instance().Message("PlayerDamage", dmg.ToString());

			// The text window runs on level time, while the tint timer uses Time.time.
			damageTextTimer = Time.timeSinceLevelLoad + 2;
			damageTime = Time.time;
			CheckHealthbar();

		}
	}
	
	/// <summary>
	/// Exactly one frame is shown: health of 30 or less shows frame 3, 31 to 60 shows frame 2, and
	/// anything above 60 shows frame 1. For example, a health of 45 shows frame 2.
	/// </summary>
	public static void CheckHealthbar (){
		if (CharController.health <= 30){
			healthBar1.active = false;
			healthBar2.active = false;
			healthBar3.active = true;
		}
		else if (CharController.health <= 60){
			healthBar1.active = false;
			healthBar3.active = false;
			healthBar2.active = true;
		}
		else {
			healthBar2.active = false;
			healthBar3.active = false;
			healthBar1.active = true;
		}
	}

}
