/*
 * Runs a fire trap that switches between a burning phase and an idle phase on a timer. Awake hides
 * both core objects and turns damage off, so the trap starts idle. Update advances a timer scaled
 * by the shared enemy speed modifier and flips the phase once that timer passes changeTime. Each
 * flip shows or hides both cores, damage, the collider and the sound together, then loads the
 * length of the next phase.
 */
using UnityEngine;

public class DangerFire : MonoBehaviour
{
	public float delayStartTime = 0.0F;
	public float onTime = 3.0F;
	public float offTime = 3.0F;
	private float changeTime;
	private ObjectProperties stateObj;
	private GameObject inCore;
	private GameObject outCore;
	private GameObject lightSrc;
	private Collider myCollider;
	private string state = "in";
	private Transform myTransform;
	private float delayTimer;
	
	public virtual void  Awake ()
	{
		myCollider = collider;
		stateObj = gameObject.GetComponent("ObjectProperties") as ObjectProperties;
		stateObj.dealingDamage = false;
		inCore = transform.Find("InnerCore").gameObject;
		outCore = transform.Find("OuterCore").gameObject;
		inCore.active = false;
		outCore.active = false;
		changeTime = delayStartTime;
		myTransform = transform;
		delayTimer = 0.0F;
	}
	
	public virtual void  Update ()
	{
		
		if (Time.timeScale != 0.0F) {
			// Growth is scaled by speed, so with onTime 3 and a modifier of 2 the fire burns for
			// 1.5 real seconds. The first flip waits delayStartTime on this scale.
			delayTimer += Time.deltaTime * CharController.enemySpeedModifier;
		} 
		
		
		if (changeTime < delayTimer) {
			if (state == "out") {
				changeTime = offTime;
				delayTimer = 0.0F;
				inCore.active = false;
				outCore.active = false;
				stateObj.dealingDamage = false;
			audio.Stop();
				myCollider.enabled = false;
				state = "in";
				Vector3 newPos = myTransform.position;
				// This nudge and the opposite one in the burning branch cancel out, so the fire
				// ends each full cycle where it began.
				newPos.x = newPos.x + 0.001F;
				myTransform.position = newPos;
			} else {
				// While disabled the trap stays idle, but the timer keeps growing, so it ignites
				// on the first frame after it is re-enabled.
				if (!stateObj.disabled) {
					changeTime = onTime;
					delayTimer = 0.0F;
					inCore.active = true;
					outCore.active = true;
					stateObj.dealingDamage = true;
				audio.Play();
					myCollider.enabled = true;
					state = "out";
					Vector3 newPos = myTransform.position;
					newPos.x = newPos.x - 0.001F;
					myTransform.position = newPos;
				}
				
			} 
		} 
	}
}
