/*
 * Holds per-object damage and passability settings as plain inspector fields.
 */
using UnityEngine;

[System.Serializable]
public class ObjectProperties : MonoBehaviour
{
	public float damage;
	public bool dealingDamage = true;
	public bool passable = true;
	public bool disabled;
	public float damageTimer;
}
