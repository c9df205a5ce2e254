/*
 * Damages the player repeatedly while they stand in this trigger, with damage that grows the
 * longer they stay. Awake finds the player's DangerCollider through the object named
 * "hip_skin_null", so that object must exist when the level loads. Leaving the trigger resets the
 * damage and stops the sound.
 */
using UnityEngine;

public class DangerLavaFloor : MonoBehaviour
{
	private bool inDanger;
	private ObjectProperties stateObj;
	private float stateTime;
	private DangerCollider playerObj;
	
	public virtual void  Awake ()
	{
		stateObj = gameObject.GetComponent("ObjectProperties") as ObjectProperties;
		playerObj = GameObject.Find("hip_skin_null").GetComponent("DangerCollider") as DangerCollider;
		inDanger = false;
		stateObj.damage = 0;
	}
	
	public virtual void  Update ()
	{
		
		// Ticks come every 1.5 seconds of level time, starting 1.5 seconds after entry.
		if ((Time.timeSinceLevelLoad > stateTime + 1.5F) && inDanger) {
			// Damage climbs by 3 per tick, 3, 6, 9, 12, and then stays at 12, because the increase
			// stops once damage reaches 10 or more.
			if (stateObj.damage < 10) {
				stateObj.damage = stateObj.damage + 3;
				audio.volume = stateObj.damage / 2;
			} 
			
			stateTime = Time.timeSinceLevelLoad;
			playerObj.DealDamage(stateObj.damage);
		} 
	}
	
	public virtual void  OnTriggerEnter ( Collider  other  )
	{
		if (other.name == "Player") {
			stateTime = Time.timeSinceLevelLoad;
			inDanger = true;
			audio.Play();
		} 
	}
	
	public virtual void  OnTriggerExit ( Collider  other  )
	{
		if (other.name == "Player") {
			inDanger = false;
			stateObj.damage = 0;
			audio.Stop();
		} 
	}
}
