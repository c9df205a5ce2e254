/*
 * Spins a sawblade continuously along the root object's "sawblade_around2" animation, at the
 * public speed times the enemy speed modifier. A disabled blade stops and goes silent. The blade
 * damages and can be passed through, and damage is switched back on once Time.time passes the
 * shared damageTimer.
 */
using UnityEngine;

public class DangerSawbladeAround2 : MonoBehaviour
{
	public float speed = 0.0F;
	private ObjectProperties stateObj;
	private Transform myTrans;
	
	public virtual void  Awake ()
	{
		stateObj = gameObject.transform.root.GetComponent("ObjectProperties") as ObjectProperties;
		stateObj.dealingDamage = true;
		stateObj.passable = true;
		myTrans = transform;
	}
	
	public virtual void  Update ()
	{
		
		if (Time.time > stateObj.damageTimer) {
			if (!stateObj.dealingDamage) {
				stateObj.dealingDamage = true;
			} 
		} 
		
		if (stateObj.disabled) {
			myTrans.root.animation["sawblade_around2"].speed = 0;
			audio.volume = 0;
		} else {
			myTrans.root.animation["sawblade_around2"].speed = CharController.enemySpeedModifier * speed;
			audio.pitch = CharController.enemySpeedModifier;
			audio.volume = 1;
		} 
	}
}
