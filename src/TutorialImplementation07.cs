/*
 * At Awake, sets the movement speed boost's remaining cooldown to 0.1, then advances one step per
 * button click.
 */
using UnityEngine;

public class TutorialImplementation07 : TutorialImplementation
{		
	protected override void Awake()
	{
		base.Awake();
		BoostsManager.I.boosts[BoostsManager.BoostType.MovementSpeed].RemainingCooldownTime = 0.1f;
	}
		
	void OnTutorialButton_Clicked(tk2dUIItem btn)
	{					
		ObjButton_Clicked(btn);
		Next();		
	}
}
