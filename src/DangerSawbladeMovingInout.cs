/*
 * Runs a sawblade that emerges at its origin, travels once to the offset destination, then
 * retracts and waits before emerging again. While waiting, delayTimer adds modifier-scaled frame
 * time. Once the timer passes changeTime (delayStartTime the first time, stayTime afterwards),
 * moving axes reset to the origin, the out clip plays with spin queued, the collider is enabled
 * and the sound is raised. During travel each axis eases in the direction given by its sign
 * modifier. Arrival on any axis calls DestinationReached, which plays the in clip, disables the
 * collider and lowers the volume.
 */
using UnityEngine;

public class DangerSawbladeMovingInout : MonoBehaviour {

	public float delayStartTime = 0.0f;
	public float stayTime = 0.5f;
	public float ySpeed = 0.0f;
	public float yDistance = 0.0f;
	public float zSpeed = 0.0f;
	public float zDistance = 0.0f;
	public float xSpeed = 0.0f;
	public float xDistance = 0.0f;
	
	private float maxSpeed;
	/// <summary>
	/// The blade starts retracted, so its first appearance comes only after delayStartTime has
	/// accumulated.
	/// </summary>
	private bool waiting = true;
	private float deltaModifier, deltaY, deltaZ, deltaX;
	private Transform myTransform;
	private float orgY, orgZ, orgX, destY, destZ, destX;
	private float waitingTime;
	private ObjectProperties stateObj;
	/// <summary>
	/// These are -1 when the distance is negative and +1 otherwise, and they set the direction of
	/// each step. For example, yDistance -3 gives destY = orgY - 3 and yModifier -1.
	/// </summary>
	private int yModifier, xModifier, zModifier;
	private float tempVal;
	private Collider myCollider;
	private float orgXSpeed, orgYSpeed, orgZSpeed;
	
	private float delayTimer = 0.0f;
	private float changeTime;

	void Awake () {
		maxSpeed = 1.0f;
		deltaModifier = 0.05f;
		deltaY = deltaModifier;
		deltaZ = deltaModifier;
		deltaX = deltaModifier;
		
		waitingTime = 0f;
		
		myTransform = transform;
		orgY = myTransform.position.y;
		orgZ = myTransform.position.z;
		orgX = myTransform.position.x;
		destY = orgY + yDistance;
		destZ = orgZ + zDistance;
		destX = orgX + xDistance;
		
		orgXSpeed = xSpeed;
		orgYSpeed = ySpeed;
		orgZSpeed = zSpeed;
		
		delayTimer = 0;
		changeTime = delayStartTime;
		
		if (destY < orgY)
			yModifier = -1;
		else
			yModifier = 1;
	
		if (destX < orgX)
			xModifier = -1;
		else 
			xModifier = 1;
		
		if (destZ < orgZ)
			zModifier = -1;
		else
			zModifier = 1;
		
		stateObj = gameObject.GetComponent("ObjectProperties") as ObjectProperties;
		// This is the collider that hurts the player. It is switched off while the blade is
		// retracted.
		myCollider = transform.Find("sawblade_root/sawblade_ctrl1").collider;
	}
	
	void Update () {
		
		if (Time.time > stateObj.damageTimer) { 
			if (stateObj.dealingDamage == false)
				stateObj.dealingDamage = true;
		}
		
		xSpeed = orgXSpeed * CharController.enemySpeedModifier;
		ySpeed = orgYSpeed * CharController.enemySpeedModifier;
		zSpeed = orgZSpeed * CharController.enemySpeedModifier;
		
		animation["sawblade_spin"].speed = CharController.enemySpeedModifier;
		audio.pitch = CharController.enemySpeedModifier;
		
		// The timer grows only while waiting and unpaused, and it is scaled by the modifier, so a
		// modifier of 2 halves the real wait. It keeps running while disabled, so re-enabling
		// after a long time makes the blade emerge at once.
		if (Time.timeScale != 0 && waiting == true)
			delayTimer += Time.deltaTime * CharController.enemySpeedModifier;
		
		if (!waiting) {
			if (ySpeed != 0) {
				// The absolute gap is used because travel can go either way along the axis.
				if (Mathf.Abs(destY - myTransform.position.y) < ySpeed / 4) {
					deltaY -= deltaModifier*deltaY;
				}
				else {
					if (deltaY < maxSpeed)
						deltaY += (2 * deltaY) * deltaModifier;
				}
			
				// tempVal is the distance left in the direction of travel. With yDistance -3 and
				// the blade at orgY - 2.98, tempVal = 0.02, which is under the 0.05 tolerance, so
				// the blade snaps to destY.
				if (yDistance >= 0)
					tempVal = destY - myTransform.position.y;
				else 
					tempVal = myTransform.position.y - destY;
				
				if (tempVal > 0.05f) {
					Vector3 pos = myTransform.position;
					pos.y += (ySpeed) * deltaY * Time.deltaTime * yModifier;
					myTransform.position = pos;
				}
				else {
					deltaY = deltaModifier;
					Vector3 pos = myTransform.position;
					pos.y = destY;
					myTransform.position = pos;
					DestinationReached();
				}
			}
			
			if (zSpeed != 0) {
				if (Mathf.Abs(destZ - myTransform.position.z) < zSpeed / 4) {
					deltaZ -= deltaModifier*deltaZ;
				}
				else {
					if (deltaZ < maxSpeed)
						deltaZ += (2 * deltaZ) * deltaModifier;
				}
			
				if (zDistance >= 0)
					tempVal = destZ - myTransform.position.z;
				else 
					tempVal = myTransform.position.z - destZ;
				
				if (tempVal > 0.05f) {
					Vector3 pos = myTransform.position;
					pos.z += (zSpeed) * deltaZ * Time.deltaTime * zModifier;
					myTransform.position = pos;
				}
				else {
					deltaZ = deltaModifier;
					Vector3 pos = myTransform.position;
					pos.z = destZ;
					myTransform.position = pos;
					DestinationReached();
				}
			}
			
			if (xSpeed != 0) {
				if (Mathf.Abs(destX - myTransform.position.x) < xSpeed / 4) {
					deltaX -= deltaModifier*deltaX;
				}
				else {
					if (deltaX < maxSpeed)
						deltaX += (2 * deltaX) * deltaModifier;
				}
			
				if (xDistance >= 0)
					tempVal = destX - myTransform.position.x;
				else 
					tempVal = myTransform.position.x - destX;
				
				if (tempVal > 0.05f) {
					Vector3 pos = myTransform.position;
					pos.x += (xSpeed) * deltaX * Time.deltaTime * xModifier;
					myTransform.position = pos;
				}
				else {
					deltaX = deltaModifier;
					Vector3 pos = myTransform.position;
					pos.x = destX;
					myTransform.position = pos;
					DestinationReached();
				}
			}
		}
		else {
			// A disabled blade stays retracted and silent, but the timer keeps counting.
			if (stateObj.disabled == true) {
				audio.volume = 0;
				animation["sawblade_spin"].speed = 0f;
			}
			else {
				
				// Emerging always restarts from the origin on the moving axes, putting a blade
				// left at its destination back at the start.
				if (changeTime < delayTimer) {
					Vector3 pos = myTransform.position;
					if (ySpeed != 0)
						pos.y = orgY;
					if (xSpeed != 0)
						pos.x = orgX;
					if (zSpeed != 0)
						pos.z = orgZ;
					myTransform.position = pos;
					
					waiting = false;
					
					animation.Play("sawblade_out");
					
					myCollider.enabled = true;
					animation.PlayQueued("sawblade_spin");
					audio.volume = 1;
					// After the first emergence, every later wait uses stayTime instead of
					// delayStartTime.
					changeTime = stayTime;
					
					delayTimer = 0;
				}
			}
		}
	}
	
	/// <summary>
	/// Setting waiting stops travel from the next frame on, although later axes in the current
	/// frame still run and can call this again.
	/// </summary>
	public void DestinationReached () {
		waiting = true;
		animation.Play("sawblade_in");
		myCollider.enabled = false;
		audio.volume = 0.2f;
	}
}
