/*
 * Moves a spinning sawblade back and forth between its starting position and an offset set by the
 * per-axis distances, pausing at each end. Each frame it rescales the axis speeds by the shared
 * enemy speed modifier. On each moving axis it ramps an ease factor up while far from the target
 * and down when near, then steps the position toward the destination (forward) or the origin
 * (back). Arriving on any axis flips direction and starts a wait of stayTime divided by the
 * modifier. Movement stops and the spin and sound are silenced when ObjectProperties is disabled
 * or the time scale is not exactly 1.
 */
using UnityEngine;

public class DangerSawbladeMoving : MonoBehaviour {

	public float delayStartTime = 0.0f;
	public float stayTime = 0.5f;
	public float ySpeed = 0.0f;
	public float yDistance = 0.0f;
	public float zSpeed = 0.0f;
	public float zDistance = 0.0f;
	public float xSpeed = 0.0f;
	public float xDistance = 0.0f;
	
	private float maxSpeed;
	private bool fwd = true;
	private bool waiting = false;
	/// <summary>
	/// Per-axis ease factors multiplied into the step, starting at deltaModifier (0.05). Away from
	/// the target each frame adds 2*0.05 of itself, a 10% rise (0.05 to 0.055), while it is below
	/// maxSpeed, so it can end just above 1. Near the target it loses 5% per frame.
	/// </summary>
	private float deltaModifier, deltaY, deltaZ, deltaX;
	private Transform myTransform;
	/// <summary>
	/// Origins are the world position at Awake, and each destination is that origin plus the
	/// matching distance.
	/// </summary>
	private float orgY, orgZ, orgX, destY, destZ, destX;
	private float waitingTime;
	private ObjectProperties stateObj;
	private float orgXSpeed, orgYSpeed, orgZSpeed;

	void Awake () {
		maxSpeed = 1.0f;
		deltaModifier = 0.05f;
		deltaY = deltaModifier;
		deltaZ = deltaModifier;
		deltaX = deltaModifier;
		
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
		
		stateObj = gameObject.GetComponent("ObjectProperties") as ObjectProperties;
	}
	
	void Update () {
		
		// Once Time.time passes stateObj.damageTimer, the blade is switched back to dealing
		// damage.
		if (Time.time > stateObj.damageTimer) { 
			if (stateObj.dealingDamage == false)
				stateObj.dealingDamage = true;
		}
		
		// Speeds are recomputed from the values captured in Awake, so the modifier is applied once
		// and never compounds from frame to frame.
		xSpeed = orgXSpeed * CharController.enemySpeedModifier;
		ySpeed = orgYSpeed * CharController.enemySpeedModifier;
		zSpeed = orgZSpeed * CharController.enemySpeedModifier;
		
		// Any time scale other than exactly 1, such as 0, freezes movement in place and mutes the
		// blade.
		if (stateObj.disabled == false && Time.timeScale == 1.0f) {
			animation["sawblade_spin"].speed = CharController.enemySpeedModifier;
			audio.pitch = CharController.enemySpeedModifier;
			audio.volume = 1;
		
			// The start delay is measured from level load, not from Awake.
			if (Time.timeSinceLevelLoad > delayStartTime) {
				if (waiting == false) {
					if (fwd == true) {
						if (ySpeed != 0) {
							// The slow-down zone is a quarter of the current scaled speed. For
							// example, ySpeed 4 slows the blade once it is within 1 unit of destY,
							// and a higher modifier widens the zone.
							if (destY - myTransform.position.y < ySpeed / 4) {
								deltaY -= deltaModifier*deltaY;
							}
							else {
								if (deltaY < maxSpeed)
									deltaY += (2 * deltaY) * deltaModifier;
							}
							// A step can overshoot destY by one frame's movement, so the else
							// branch snaps the position exactly onto destY.
							if (myTransform.position.y < destY) {
								Vector3 pos = myTransform.position;
								pos.y += (ySpeed) * deltaY * Time.deltaTime;
								myTransform.position = pos;
							}
							else {
								deltaY = deltaModifier;
								Vector3 pos = myTransform.position;
								pos.y = destY;
								myTransform.position = pos;
								fwd = false;
								waiting = true;
								// The pause shrinks as the modifier grows. With stayTime 0.5 and a
								// modifier of 2, the blade waits 0.25 s.
								waitingTime = Time.time + (stayTime * (1f/CharController.enemySpeedModifier));	
							}
						}
						// The three axes are handled in turn within one frame. Because fwd was
						// read once above, the remaining axes still step forward this frame, but
						// an axis that arrives first sets waiting and turns the blade around on
						// every axis.
						if (zSpeed != 0) {
							if (destZ - myTransform.position.z < zSpeed / 4) {
								deltaZ -= deltaModifier*deltaZ;
							}
							else {
								if (deltaZ < maxSpeed)
									deltaZ += (2 * deltaZ) * deltaModifier;
							}
							if (myTransform.position.z < destZ) {
								Vector3 pos = myTransform.position;
								pos.z += (zSpeed) * deltaZ * Time.deltaTime;
								myTransform.position = pos;
							}
							else {
								deltaZ = deltaModifier;
								Vector3 pos = myTransform.position;
								pos.z = destZ;
								myTransform.position = pos;
								fwd = false;
								waiting = true;
								waitingTime = Time.time + (stayTime * (1f/CharController.enemySpeedModifier));	
							}
						}
						if (xSpeed != 0) {
							if (destX - myTransform.position.x < xSpeed / 4) {
								deltaX -= deltaModifier*deltaX;
							}
							else {
								if (deltaX < maxSpeed)
									deltaX += (2 * deltaX) * deltaModifier;
							}
							if (myTransform.position.x < destX) {
								Vector3 pos = myTransform.position;
								pos.x += (xSpeed) * deltaX * Time.deltaTime;
								myTransform.position = pos;
							}
							else {
								deltaX = deltaModifier;
								Vector3 pos = myTransform.position;
								pos.x = destX;
								myTransform.position = pos;
								fwd = false;
								waiting = true;
								waitingTime = Time.time + (stayTime * (1f/CharController.enemySpeedModifier));	
							}
						}
					}
					else {
						// The return leg mirrors the forward one, measuring the gap to the origin
						// and stepping down until the position is no longer above it.
						if (ySpeed != 0) {
							if (myTransform.position.y - orgY < ySpeed / 4) {
								deltaY -= deltaModifier*deltaY;
							}
							else {
								if (deltaY < maxSpeed)
									deltaY += (2 * deltaY) * deltaModifier;
							}
							if (myTransform.position.y > orgY) {
								Vector3 pos = myTransform.position;
								pos.y -= (ySpeed) * deltaY * Time.deltaTime;
								myTransform.position = pos;
							}
							else {
								deltaY = deltaModifier;
								Vector3 pos = myTransform.position;
								pos.y = orgY;
								myTransform.position = pos;
								fwd = true;
								waiting = true;
								waitingTime = Time.time + (stayTime * (1f/CharController.enemySpeedModifier));
							}
						}
						if (zSpeed != 0) {
							if (myTransform.position.z - orgZ < zSpeed / 4) {
								deltaZ -= deltaModifier*deltaZ;
							}
							else {
								if (deltaZ < maxSpeed)
									deltaZ += (2 * deltaZ) * deltaModifier;
							}
							if (myTransform.position.z > orgZ) {
								Vector3 pos = myTransform.position;
								pos.z -= (zSpeed) * deltaZ * Time.deltaTime;
								myTransform.position = pos;
							}
							else {
								deltaZ = deltaModifier;
								Vector3 pos = myTransform.position;
								pos.z = orgZ;
								myTransform.position = pos;
								fwd = true;
								waiting = true;
								waitingTime = Time.time + (stayTime * (1f/CharController.enemySpeedModifier));
							}
						}
						if (xSpeed != 0) {
							if (myTransform.position.x - orgX < xSpeed / 4) {
								deltaX -= deltaModifier*deltaX;
							}
							else {
								if (deltaX < maxSpeed)
									deltaX += (2 * deltaX) * deltaModifier;
							}
							if (myTransform.position.x > orgX) {
								Vector3 pos = myTransform.position;
								pos.x -= (xSpeed) * deltaX * Time.deltaTime;
								myTransform.position = pos;
							}
							else {
								deltaX = deltaModifier;
								Vector3 pos = myTransform.position;
								pos.x = orgX;
								myTransform.position = pos;
								fwd = true;
								waiting = true;
								waitingTime = Time.time + (stayTime * (1f/CharController.enemySpeedModifier));
							}
						}
					}		
				}
				else {
					// The wait is measured in Time.time, so it keeps elapsing while the blade is
					// disabled or paused, even though this check only runs while enabled.
					if (waitingTime < Time.time)
						waiting = false;	
				}
			}
		}
		else {
			// Only sound and spin stop here. Position, direction and ease factors keep their
			// values and resume when re-enabled.
			audio.volume = 0;
			animation["sawblade_spin"].speed = 0f;
		}
	}
}
