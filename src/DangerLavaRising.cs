/*
 * Drives slowly rising lava and damages the player once per second while they are inside it. The
 * rise animation plays at speed 0.07 on the root object. After it ends, a loop animation is
 * started at the same speed. The damage amount comes from the root's ObjectProperties.
 */
using UnityEngine;

public class DangerLavaRising : MonoBehaviour
{
	private bool inDanger;
	private ObjectProperties stateObj;
	private float stateTime;
	private DangerCollider playerObj;
	private float speed;
	private Transform rootTrans;
	
	public virtual void  Awake ()
	{
		stateObj = transform.root.gameObject.GetComponent("ObjectProperties") as ObjectProperties;
		speed = 0.07f;
		rootTrans = transform.root;
		rootTrans.animation["lava_rising"].speed = speed;
		playerObj = GameObject.Find("hip_skin_null").GetComponent("DangerCollider") as DangerCollider;
		inDanger = false;
	}
	
	public virtual void  Update ()
	{
		
		
		// The loop restart happens only on frames without a damage tick.
		if ((Time.timeSinceLevelLoad > stateTime + 1.0F) && inDanger) {
			stateTime = Time.timeSinceLevelLoad;
			playerObj.DealDamage(stateObj.damage);
		} else {
			if (!rootTrans.animation.isPlaying) {
				rootTrans.animation["lava_loop"].speed = speed;
				rootTrans.animation.Play("lava_loop");
			} 
		} 
	}
	
	public virtual void  OnTriggerEnter ( Collider  other  )
	{
		if (other.name == "hip_skin_null") {
			// Backdating the tick time by one second makes the first damage land on the next frame
			// instead of a second after entry.
			stateTime = Time.timeSinceLevelLoad - 1.0F;
			inDanger = true;
		} 
	}
	
	public virtual void  OnTriggerExit ( Collider  other  )
	{
		if (other.name == "hip_skin_null") {
			inDanger = false;
		} 
	}
}
