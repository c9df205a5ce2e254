/*
 * On drag start, saves the button's position and shows the power info that matches its object
 * name.
 */
using UnityEngine;

[System.Serializable]
public class SkillsButton : MonoBehaviour {

	public Vector3 origPos;

	public void OnEZDragDrop ( EZDragDropParams parms )
	{
		var ev = parms.evt;

		if( ev == EZDragDropEvent.Begin ) {
			origPos = transform.position;
			MainMenu.powerSlotInfoText = MainMenu.PowerInfo(name);
		}
	}
}
