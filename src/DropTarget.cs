/*
 * Handles a shop button being dropped onto a power slot. It prices the dragged button and checks
 * the stored "power" balance, which is skipped when "infinite" is "yes". It then either equips the
 * power into an unlocked slot or buys the next slot. Progress is kept in PlayerPrefs ("power",
 * "powerslots", "PowerSlotN" and each slot's "PowerValue"). On-screen state lives in MainMenu's
 * static arrays and label, and MainMenu.RefreshPrices runs after each successful purchase.
 */
using UnityEngine;

[System.Serializable]
public class DropTarget : MonoBehaviour {

	/// <summary>
	/// Only DROPPED_ON events on objects whose name contains "PowerSlot" do anything; every other
	/// event falls through untouched.
	/// </summary>
	public virtual void OnEZDragDrop( EZDragDropParams parms ) {
		int power = 0;
		int cost = 0;
		GameObject newButton = null;
		bool needCurrentCheck = true;
		SkillsButton skills = null;
		
		if(parms.evt == EZDragDropEvent.DROPPED_ON && gameObject.name.IndexOf("PowerSlot") != -1)
		{
			power = PlayerPrefs.GetInt("power");
			
			// A slot button's price comes from slotCost, indexed by the number of slots already
			// owned; any name not matched here leaves cost at 0.
			if(parms.dragObj.name.IndexOf("button_slot") != -1)cost = PowersClass.slotCost[PlayerPrefs.GetInt("powerslots")];
			else if(parms.dragObj.name == "button_shield")cost = PowersClass.COST[2];
			else if(parms.dragObj.name == "button_slowmo")cost = PowersClass.COST[2];
			else if(parms.dragObj.name == "button_airwalk")cost = PowersClass.COST[2];
			else if(parms.dragObj.name == "button_mini")cost = PowersClass.COST[2];
			else if(parms.dragObj.name == "button_shockwave")cost = PowersClass.COST[4];
			else if(parms.dragObj.name == "button_speed")cost = PowersClass.COST[3];
			else if(parms.dragObj.name == "button_health")cost = PowersClass.COST[3];
						
			// Runs for i = 2 and i = 1 and turns off the equip path when the target is the
			// container of a slot not yet owned. Example: with powerslots = 1 and target
			// "PowerSlot3Container", i = 2 gives 1 < 3, so it is cleared.
			for(var i = 2; i > 0; i--)if(PlayerPrefs.GetInt("powerslots") < i+1)if(gameObject.name == "PowerSlot"+(i+1)+"Container")needCurrentCheck = false;

			// A button named exactly "button_slot" can never be equipped; it can only reach the
			// slot-buying branch below.
			if(parms.dragObj.name == "button_slot")needCurrentCheck = false;


			// Too little power shows the buy prompt and blocks both branches, since the slot
			// branch repeats the same balance test.
			if((power - cost) < 0 && PlayerPrefs.GetString("infinite") != "yes") {
				needCurrentCheck = false;
				MainMenu.equipBuyObj.SetActiveRecursively(true);
			}
						
			if(needCurrentCheck){
				
				parms.dragObj.DropHandled = true;
				
				//New power purchased
				power -= cost;
				skills = parms.dragObj.gameObject.GetComponent("SkillsButton") as SkillsButton;
				parms.dragObj.transform.position = skills.origPos;
				
				newButton = (GameObject)Instantiate(skills.gameObject, gameObject.transform.position, Quaternion.identity);
				Vector3 position = newButton.transform.position;
				position.z = position.z - .5f;
				newButton.transform.position = position;
				newButton.transform.parent = gameObject.transform;
				
				// Adds back the value stored for the power already in this slot, so a swap costs
				// only the difference. Example: balance 10, new cost 5, old stored value 3 gives
				// 10 - 5 + 3 = 8.
				power += PlayerPrefs.GetInt(gameObject.name+"PowerValue");
				// Only a target named exactly PowerSlot1 to PowerSlot3 updates
				// MainMenu.powerSlotContainer and the saved power name.
				for(var i = 0; i < 3; i++){
					if(gameObject.name == "PowerSlot"+(i+1)){
						// The earlier clone is destroyed unless the slot is recorded as "none",
						// meaning nothing has been placed there yet.
						if(PlayerPrefs.GetString("PowerSlot"+(i+1)) != "none")Destroy(MainMenu.powerSlotContainer[i].gameObject);
						MainMenu.powerSlotContainer[i] = newButton;
						// Substring(7) drops the "button_" prefix, so "button_shield" is saved as
						// "shield".
						PlayerPrefs.SetString("PowerSlot"+(i+1), parms.dragObj.name.Substring(7));
						PlayerPrefs.SetString("powerslot"+(i+1)+"infotext", MainMenu.powerSlotInfoText);
					}
				}
				// Stores this purchase's cost as the slot's value, so a later swap can refund it.
				PlayerPrefs.SetInt(gameObject.name+"PowerValue", cost);
				PlayerPrefs.SetInt("power", power);
				
				if(PlayerPrefs.GetString("infinite")== "yes")MainMenu.creditsLabel.Text = "x Infinite";
				else MainMenu.creditsLabel.Text = "x "+power;
				
				MainMenu.RefreshPrices();
			}
			else if(parms.dragObj.name.IndexOf("slot") != -1 && ((power - cost) >= 0 || PlayerPrefs.GetString("infinite")== "yes"))
			{
				// Only the container just after the last owned slot accepts a slot purchase.
				// Example: with powerslots = 1, only "PowerSlot2Container" matches.
				if(gameObject.name == "PowerSlot"+(PlayerPrefs.GetInt("powerslots") + 1)+"Container"){
					parms.dragObj.DropHandled = true;
					power -= cost;
					
					skills = parms.dragObj.gameObject.GetComponent("SkillsButton") as SkillsButton;
					
					parms.dragObj.transform.position = skills.origPos;
					// This runs before the count rises, so "powerslots" is the zero-based index of
					// the slot being opened.
					Destroy(MainMenu.powerSlotBackground[PlayerPrefs.GetInt("powerslots")].gameObject);
					// Marking the new slot "none" stops a later equip from trying to destroy a
					// clone that was never made.
					PlayerPrefs.SetString("PowerSlot"+(PlayerPrefs.GetInt("powerslots") + 1), "none");
					PlayerPrefs.SetInt("power", power);
					PlayerPrefs.SetInt("powerslots", PlayerPrefs.GetInt("powerslots")+1);
					// After the increment, index powerslots - 1 points to the slot that was just
					// opened.
					MainMenu.powerSlot[(PlayerPrefs.GetInt("powerslots"))-1].gameObject.active = true;
					
					
					if(PlayerPrefs.GetString("infinite")== "yes")MainMenu.creditsLabel.Text = "x Infinite";
					else MainMenu.creditsLabel.Text = "x "+power;
					
					MainMenu.RefreshPrices();
				}
			}
			needCurrentCheck = true;
		}

	}

}
