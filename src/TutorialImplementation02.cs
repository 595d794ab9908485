/*
 * Drives a longer tutorial whose steps advance on resource picks, worker return trips, building
 * completion, production and a house upgrade. The count of worker returns is the shared state.
 * HandleWorkerReturnedHome and the production coroutine both read it to decide which of them
 * advances. Handlers subscribe one another in a chain, and each sets a flag that OnDestroy checks
 * before removing it.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

public class TutorialImplementation02 : TutorialImplementation
{		
	private int resourcesPicked;
	private int resourcesPicked2;
	private House cachedHouse;
	private Worker cachedWorker;
	private BuildingArea cachedBuildingArea;
	private ProductionBuilding cachedProductionBuilding;
	private bool cachedWorkerEventAssociated;
	private bool cachedBuildingAreaEventAssociated;
	private bool productCreatedEventAssociated;
	private bool houseWasUpgradedEventAssociated;
	private int returnedToHomeCount;
	
	protected override void Awake()
	{
		base.Awake();
		cachedWorkerEventAssociated = false;		
		resourcesPicked = 0;
		resourcesPicked2 = 0;
		returnedToHomeCount = 0;
	}
	
	IEnumerator Start()
	{
		cachedHouse = null;
		while (cachedHouse == null)
		{
			yield return null;	
			cachedHouse = FindObjectOfType(typeof(House)) as House;						
		}
		cachedWorker = cachedHouse.workers[0];	
		
		// Looked up only once; it stays null if no BuildingArea exists at that point.
		cachedBuildingArea = FindObjectOfType(typeof(BuildingArea)) as BuildingArea;
	}
			
	void OnDestroy()
	{
		if (cachedWorkerEventAssociated && cachedWorker != null)
			cachedWorker.unitReturnedHome_event -= HandleWorkerReturnedHome;
		
		if (cachedBuildingArea != null && cachedBuildingAreaEventAssociated)
		{
			cachedBuildingArea.workFinished_event -= HandleBuildingAreaWorkFinished;
		}
		if (cachedProductionBuilding != null && productCreatedEventAssociated)
		{	
			cachedProductionBuilding.productCreated_event -= ShowNextWhenFarmCollectedAndWoodProduced;
		}
		if (cachedHouse != null && houseWasUpgradedEventAssociated)
		{
			cachedHouse.workFinished_event -= HandleHouseWasUpgradedEvent;
		}
	}
	
	void HandleWorkerReturnedHome ()
	{		
		++returnedToHomeCount;
				
		// Returns 1, 4 and 6 are ignored while the handler stays subscribed, and return 4 is left
		// to the production coroutine. Any other count, such as 2, 3, 5 or 7, unsubscribes and
		// advances.
		if (returnedToHomeCount == 1 || returnedToHomeCount == 4)
		{	
			return; 
		}
		if (returnedToHomeCount == 6)
		{
			return;	
		}
		cachedWorkerEventAssociated = false;
		cachedWorker.unitReturnedHome_event -= HandleWorkerReturnedHome; 	
		Next();
	}
	
	void HandleButtonAndHide(tk2dUIItem btn)
	{
		ObjButton_Clicked(btn);	
		HideCurrent();
	}
	
	void OnResourceButton_Clicked(tk2dUIItem btn)
	{
		ObjButton_Clicked(btn);	
		
		++resourcesPicked;			
		
		// Picks 2, 3, 5 and 7 hide the current step; advancing then waits for a worker return.
		if (resourcesPicked == 2 || 
			resourcesPicked == 3 ||		
			resourcesPicked == 5 ||
			resourcesPicked == 7)
		{
			HideCurrent();
		}					  					
		
		if (!cachedWorkerEventAssociated)
		{			
			cachedWorker.unitReturnedHome_event += HandleWorkerReturnedHome;
			cachedWorkerEventAssociated = true;		
		}
	}
	
	void OnBuildingArea_Clicked (tk2dUIItem btn)
	{		
		HandleButtonAndHide(btn);		
		
		cachedBuildingArea.workFinished_event += HandleBuildingAreaWorkFinished;
		cachedBuildingAreaEventAssociated = true;
	}
	
	void HandleBuildingAreaWorkFinished ()
	{
		cachedBuildingArea.workFinished_event -= HandleBuildingAreaWorkFinished;
		cachedBuildingAreaEventAssociated = false;
		
		// Runs after the area's work ends, so the production building is looked up only at this
		// point.
		cachedProductionBuilding = FindObjectOfType(typeof(ProductionBuilding)) as ProductionBuilding;
		cachedWorker.unitReturnedHome_event += HandleWorkerReturnedHome;
		cachedWorkerEventAssociated = true;
		// Production and returns are watched together: the coroutine advances once a product is
		// made and return 4 has been counted.
		cachedProductionBuilding.productCreated_event += ShowNextWhenFarmCollectedAndWoodProduced;
		productCreatedEventAssociated = true;		
	}
	
	void HandleRes2Clicked(tk2dUIItem btn)	
	{
		ObjButton_Clicked(btn);	
		++resourcesPicked2;
		// The second pick hides the step, then waits for every worker to be home before advancing.
		if (resourcesPicked2 == 2)
		{	
			HideCurrent();
			StartCoroutine(WaitAllWorkersArrive());
		}
	}
		
	IEnumerator WaitAllWorkersArrive()
	{
		// The one-second delay comes before the first check, so workers who are all still at home
		// at the click do not advance the step at once.
		yield return new WaitForSeconds(1.0f);		
		// FirstOrDefault yields the first worker away from home, or null when all are home, which
		// ends the loop.
		while (cachedHouse.workers.FirstOrDefault(x => !x.isAtHome))
		{			
			yield return null;
		}
		
		Next();
	}
	
	void ShowNextWhenFarmCollectedAndWoodProduced()
	{
		StartCoroutine(ShowNextWhenFarmCollectedAndWoodProducedCoroutine());			
	}
	
	/// <summary>
	/// Waits for the fourth return, which HandleWorkerReturnedHome deliberately skips so that this
	/// coroutine does the advancing. Each productCreated event starts another copy until the
	/// handler is removed; only the first copy to finish waiting advances.
	/// </summary>
	IEnumerator ShowNextWhenFarmCollectedAndWoodProducedCoroutine()
	{			
		// Waits frame by frame until exactly four returns have been counted.
		while (returnedToHomeCount != 4)
		{
			yield return null;
		}		
		if (!productCreatedEventAssociated)
			yield break;
		cachedProductionBuilding.productCreated_event -= ShowNextWhenFarmCollectedAndWoodProduced;
		productCreatedEventAssociated = false;
		Next();
		// The next step then waits for the house to finish its work.
		cachedHouse.workFinished_event += HandleHouseWasUpgradedEvent;
		houseWasUpgradedEventAssociated = true;
	}
	
	void HandleHouseWasUpgradedEvent ()
	{	
		// Also drops the return handler, so later returns no longer advance steps.
		cachedWorker.unitReturnedHome_event -= HandleWorkerReturnedHome;
		cachedWorkerEventAssociated = false;
				
		cachedHouse.workFinished_event -= HandleHouseWasUpgradedEvent;
		houseWasUpgradedEventAssociated = false;
		Next();
	}	
}
