/*
 * Advances a step when the Hall finishes its work after the player clicks it. The step is hidden
 * in the meantime, and OnDisable detaches the handler if it is still attached.
 */
using UnityEngine;

public class TutorialImplementation10 : TutorialImplementation
{	
	private Hall cachedHall;
	private bool workFinishedEventAssociated;
	
	void Start()
	{
		// Looked up once; stays null if no Hall exists at Start.
		cachedHall = FindObjectOfType(typeof(Hall)) as Hall;
		workFinishedEventAssociated = false;
	}
	
	void OnDisable()
	{
		if (cachedHall != null && workFinishedEventAssociated)
		{
			workFinishedEventAssociated = false;
			cachedHall.workFinished_event -= WorkFinished_handler;
		}
	}
	
	void OnHallBtn_clicked(tk2dUIItem btn)
	{
		ObjButton_Clicked(btn);
		HideCurrent();
		workFinishedEventAssociated = true;
		cachedHall.workFinished_event += WorkFinished_handler;
	}
	
	void WorkFinished_handler() 	
	{
		workFinishedEventAssociated = false;
		cachedHall.workFinished_event -= WorkFinished_handler;
		Next(); 
	}
}
