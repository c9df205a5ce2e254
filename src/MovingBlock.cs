/*
 * Moves an object back and forth along x and z, between its starting spot and that spot plus
 * xDistance/zDistance. Its speed eases up after each start and down near each end, and it pauses
 * stayTime at each end. Awake records the endpoints, and FixedUpdate does all the motion once
 * delayStartTime has passed. Both axes share fwd and waiting, so whichever axis arrives first
 * turns both around.
 */
using UnityEngine;

[System.Serializable]
public class MovingBlock : MonoBehaviour
{
	public float delayStartTime;
	public float stayTime = 0.5F;
	public float xSpeed;
	public float xDistance;
	public float zSpeed;
	public float zDistance;
	private float maxSpeed;
	private bool fwd;
	private bool waiting;
	/// <summary>
	/// Per-step growth or decay rate of the speed factors, and also their starting value of 0.05.
	/// </summary>
	private float deltaModifier;
	private float deltaX;
	private float deltaZ;
	private Transform myTransform;
	private float orgX;
	private float orgZ;
	private float destX;
	private float destZ;
	private float waitingTime;


	public void Awake() {
		maxSpeed = 1;
		deltaModifier = 0.05F;
		deltaX = deltaModifier;
		deltaZ = deltaModifier;
		fwd = true;
		waiting = false;

		myTransform = transform;

		// Endpoints come from where the object sits at Awake, so the distances are relative to its
		// placement.
		orgX = myTransform.position.x;
		orgZ = myTransform.position.z;

		destX = orgX + xDistance;
		destZ = orgZ + zDistance;
	}

	public void FixedUpdate() {
		if (Time.timeSinceLevelLoad > delayStartTime) {
			if (waiting == false) {
				if (fwd) {
					if (xSpeed != 0) {
						// Within a quarter of xSpeed of the end, the factor shrinks 5% per step.
						// Otherwise it grows 10% per step until it reaches maxSpeed, e.g. 0.05,
						// 0.055, 0.0605. With xSpeed 8, the slowdown starts 2 units out.
						if (destX - myTransform.position.x < xSpeed/4) {
							deltaX -= deltaModifier * deltaX;
						}
						else if (deltaX < maxSpeed) {
							deltaX += 2 * deltaX * deltaModifier;
						}
						
						if (myTransform.position.x < destX) {
							Vector3 pos = myTransform.position;
							// Step length is xSpeed times the factor times the step time, e.g. 8 ×
							// 0.5 × 0.02 = 0.08 units with a 0.02 s step.
							pos.x = myTransform.position.x + xSpeed * deltaX * Time.deltaTime;
							myTransform.position = pos;
						}
						else {
							// Snap exactly to the end and reset the factor, so the return trip
							// eases up from 0.05 again.
							deltaX = deltaModifier;
							Vector3 pos = myTransform.position;
							pos.x = destX;
							myTransform.position = pos;
							fwd = false;
							waiting = true;
							waitingTime = Time.time + stayTime;
						}
					}

					if (zSpeed != 0) {
						if (destZ - myTransform.position.z < zSpeed/4) {
							deltaZ -= deltaModifier * deltaZ;
						}
						else if (deltaZ < maxSpeed) {
							deltaZ += 2 * deltaZ * deltaModifier;
						}
						
						if (myTransform.position.z < destZ) {
							Vector3 pos = myTransform.position;
							pos.z = myTransform.position.z + zSpeed * deltaZ * Time.deltaTime;
							myTransform.position = pos;
						}
						else {
							deltaZ = deltaModifier;
							Vector3 pos = myTransform.position;
							pos.z = destZ;
							myTransform.position = pos;
							fwd = false;
							waiting = true;
							waitingTime = Time.time + stayTime;
						}
					}
				}
				else{
					if (xSpeed != 0) {
						// Same easing on the way back, measured from the starting point instead of
						// the destination.
						if (myTransform.position.x - orgX < xSpeed/4) {
							deltaX -= deltaModifier * deltaX;
						}
						else if (deltaX < maxSpeed) {
							deltaX += 2 * deltaX * deltaModifier;
						}
						
						if (myTransform.position.x > orgX) {
							Vector3 pos = myTransform.position;
							pos.x = myTransform.position.x - xSpeed * deltaX * Time.deltaTime;
							myTransform.position = pos;
						}
						else {
							deltaX = deltaModifier;
							Vector3 pos = myTransform.position;
							pos.x = orgX;
							myTransform.position = pos;
							fwd = true;
							waiting = true;
							waitingTime = Time.time + stayTime;
						}
					}

					if (zSpeed != 0) {
						if (myTransform.position.z - orgZ < zSpeed/4) {
							deltaZ -= deltaModifier * deltaZ;
						}
						else if (deltaZ < maxSpeed) {
							deltaZ += 2 * deltaZ * deltaModifier;
						}
						
						if (myTransform.position.z > orgZ) {
							Vector3 pos = myTransform.position;
							pos.z = myTransform.position.z - zSpeed * deltaZ * Time.deltaTime;
							myTransform.position = pos;
						}
						else {
							deltaZ = deltaModifier;
							Vector3 pos = myTransform.position;
							pos.z = orgZ;
							myTransform.position = pos;
							fwd = true;
							waiting = true;
							waitingTime = Time.time + stayTime;
						}
					}
				}
			}

			else {
				// Movement resumes once Time.time passes the stamp set on arrival.
				if (waitingTime < Time.time) {
					waiting = false;
				}
			}
		}
	}
}
