/*
 * Drives the first level's tutorial, advancing steps on game events as well as on button clicks.
 * Resource, obstacle and repair clicks are forwarded to the world. Worker return trips and the
 * no-way panel decide when the next step appears. Each subscription is paired with a flag, so
 * OnDestroy removes only what is still attached.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TutorialImplementation01 : TutorialImplementation
{			
	[SerializeField]
	private tk2dTextMesh tutor_lvl_01_01_label;
	
	private int resourcesPicked;	
	private House cachedHouse;
	private Worker cachedWorker;		
	private bool cachedWorkerEventAssociated;
	private bool noWayPanelEventAssociated;
	private int returnedToHomeCount;
			
	protected override void Awake()
	{		
		base.Awake();
		cachedWorkerEventAssociated = false;		
		noWayPanelEventAssociated = false;
		
		tutor_lvl_01_01_label.text = string.Format(LocalizationManager.GetLocalizedString("tutor_lvl_01_01"), Player.I.SelectedId);
		resourcesPicked = 0;		
		returnedToHomeCount = 0;
	}
					
	IEnumerator Start()
	{
		cachedHouse = null;
		// Polls once per frame until a House exists, then caches that house's first worker.
		while (cachedHouse == null)
		{
			yield return null;
			cachedHouse = FindObjectOfType(typeof(House)) as House;						
		}	
		
		cachedWorker = cachedHouse.workers[0];							
	}
	
	void OnResourceButton_Clicked(tk2dUIItem btn)
	{
		ObjButton_Clicked(btn);			
		++resourcesPicked;			
		// The second pick hides the step without advancing; a worker return does the advancing.
		if (resourcesPicked == 2) HideCurrent();					  				
		if (!cachedWorkerEventAssociated)
		{			
			cachedWorker.unitReturnedHome_event += HandleWorkerReturnedHome;
			cachedWorkerEventAssociated = true;		
		}		
	}
			
	void OnRepairFarm_Clicked(tk2dUIItem item)
	{
		ObjButton_Clicked(item);			
		Next();		
	}
						
	void OnDestroy()
	{
		if (cachedWorkerEventAssociated && cachedWorker != null)
			cachedWorker.unitReturnedHome_event -= HandleWorkerReturnedHome;

		if (noWayPanelEventAssociated && ActionPanelsManager.Inited)
			ActionPanelsManager.I.noWayPanelShowed_event -= NoWayPanelShowedHandler;
	}
	
	void HandleWorkerReturnedHome ()
	{		
		++returnedToHomeCount;
		
		// The first return is ignored; the second unsubscribes and shows the next step.
		if (returnedToHomeCount == 1) return; 
		
		cachedWorkerEventAssociated = false;
		cachedWorker.unitReturnedHome_event -= HandleWorkerReturnedHome; 					
		Next();
	}
	
	void OnRemoveObstacle_Clicked (tk2dUIItem btn)
	{ 			
		ObjButton_Clicked(btn);	
		
		// With fewer than three returns, the step is hidden and the next return advances it;
		// otherwise it advances right away.
		if (returnedToHomeCount < 3)
		{
			HideCurrent();			
			cachedWorker.unitReturnedHome_event += HandleWorkerReturnedHome;
			cachedWorkerEventAssociated = true;
		}
		else 
			Next();
	} 
	
	void NoWayPanelShowedHandler()
	{				
		// Advances only when exactly one worker is at home at the moment the panel appears.
		if (cachedHouse.workersAtHomeCount == 1)
		{
			Next();	
			ActionPanelsManager.I.noWayPanelShowed_event -= NoWayPanelShowedHandler;
			noWayPanelEventAssociated = false;
		}
	}
	
	void OnFarmOk_Clicked ()
	{ 
		HideCurrent();
		ActionPanelsManager.I.noWayPanelShowed_event += NoWayPanelShowedHandler;
		noWayPanelEventAssociated = true;	
		GameGUIManager.I.UIBlockerSetActive(false);		
	}	
}
