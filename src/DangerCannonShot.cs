/*
 * Moves a cannon shot forward each physics step, scaled by the shared enemy speed modifier.
 * Touching destroy_collider, hip_skin_null or any collider whose name contains ctrl spawns a hit
 * effect, removed after 0.7 seconds, and destroys the shot. Awake must run first to cache the
 * transform and hit rotation.
 */
using UnityEngine;

[System.Serializable]
public class DangerCannonShot : MonoBehaviour {
	
	float speed;
	public GameObject shotHit;
	GameObject bulletHit;
	Vector3 hitRotation;
	Transform shotTransform;
	
	public DangerCannonShot () {
		speed = 2.4f;
	}
	
	public void Awake () {
		shotTransform = transform;
		
		//rotation of hit spark
		float yRot = (float)(System.Math.Round(shotTransform.eulerAngles.y, 0) % 90);
		
		// Yaw that is not a multiple of 90 ends up offset by -25 overall: yaw 45 becomes 70 here,
		// then 20 below, while yaw 90 stays 90.
		if(yRot > 0)
			yRot = shotTransform.eulerAngles.y + 25;
		else
			yRot = (float)System.Math.Round(shotTransform.eulerAngles.y);
				
		if(System.Math.Round(yRot,0) % 90 > 0)
			yRot = yRot - 50;
				
		hitRotation = new Vector3(shotTransform.eulerAngles.x, yRot, shotTransform.eulerAngles.z);
		
	}
	
	void FixedUpdate ()
	{
		// In FixedUpdate, Time.deltaTime is the fixed step, so the shot moves 2.4 units per second
		// times the modifier.
		shotTransform.position += (Time.deltaTime * speed) * shotTransform.forward * CharController.enemySpeedModifier;
	}
	
	public void OnTriggerEnter (Collider other)
	{
		if(other.name == "destroy_collider" || other.name == "hip_skin_null" || other.name.IndexOf("ctrl") != -1){
			
			//spawn the bullet hit object
			bulletHit = (GameObject)Instantiate(shotHit, shotTransform.position + (shotTransform.forward*0.01f), Quaternion.Euler(hitRotation));
	
			bulletHit.audio.pitch = CharController.enemySpeedModifier;
			bulletHit.audio.Play();
			Destroy(bulletHit, 0.7f); //delay time in seconds through which the effect gets deleted
				
			Destroy(gameObject); //delete shot
		}
		
		if(other.name == "destroy_collider_no_explosion"){
			Destroy(bulletHit);
			Destroy(gameObject); //delete shot
		}
	}
}
