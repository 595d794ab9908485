/*
 * Creates and starts the tutorial for the current level. On the first level start, it picks the
 * prefab configured for the player's current level and instantiates it under this object. It then
 * waits for the game time scale to return to 1 before launching it. Turning tutorials on reloads
 * the scene so this runs again; turning them off hides the running tutorial and lifts the UI
 * blocker.
 */
using UnityEngine;
using System.Linq;

public class TutorialsManager : wqLocalSingletonBehaviour<TutorialsManager>
{
	[System.Serializable]
	public class ImplementationPrefabDescription
	{			
		public int targetLevel;
		public GameObject targetPrefab;
	}
	
	private TutorialImplementation implementation;
	private bool needToLaunchTutorial;
	private bool gameTimeEventAssociated;

	[SerializeField]
	private ImplementationPrefabDescription[] implementationsPrefabsDescriptions;

	public bool NeedToLaunchTutorial
	{
		get { return needToLaunchTutorial;}
		set { needToLaunchTutorial = value; } 
	}

	void Awake()
	{
		base.Awake();
		NeedToLaunchTutorial = false;
		GameLogicManager.I.event_levelStarted += LevelStarted_handler;
	}
	
	void OnEnable()
	{
		Player.I.event_tutorial_enabled_changed += TutorialEnabledChanged_handler;
	}
	
	void LevelStarted_handler (int targetLevel)
	{
		// Unsubscribes first, so only the first level start in this scene creates a tutorial.
		GameLogicManager.I.event_levelStarted -= LevelStarted_handler;
		
		if (!Player.I.TutorialEnabled)	
			return;
				
		// Matches against Player.I.CurrentLevel, not the handler's argument; with duplicate
		// entries, the first in the array wins.
		ImplementationPrefabDescription description = implementationsPrefabsDescriptions.FirstOrDefault(x => x.targetLevel.Equals(Player.I.CurrentLevel));		
		if (description != null) 
		{			
			implementation = (GameObject.Instantiate(description.targetPrefab) as GameObject).GetComponent<TutorialImplementation>();			
			implementation.transform.parent = transform;
			implementation.transform.localPosition = new Vector3(0, 0, -10);
			gameTimeEventAssociated = true;	
			AppTimer.I.event_GameTimeScaleChanged += GameTimeScaled_handler;
		}
	}
	
	void TutorialEnabledChanged_handler ()
	{
		if (Player.I.TutorialEnabled)
		{			
			Application.LoadLevel(Application.loadedLevelName);
		}
		else
		{
			if (implementation != null)
				implementation.gameObject.SetActive(false);
			
			GameGUIManager.I.UIBlockerSetActive(false);
		}
	}
	
	void OnDisable()
	{
		Player.I.event_tutorial_enabled_changed -= TutorialEnabledChanged_handler;
		if (gameTimeEventAssociated)
		{
			gameTimeEventAssociated = false;		
			AppTimer.I.event_GameTimeScaleChanged -= GameTimeScaled_handler;
		}
	}
	
	void GameTimeScaled_handler(float val)
	{
		// Exact comparison: only a scale of exactly 1.0 launches, and only once, since the handler
		// removes itself.
		if (val.Equals(1.0f))
		{
			AppTimer.I.event_GameTimeScaleChanged -= GameTimeScaled_handler;
			LaunchImplementation();
		}
	}
	
	void LaunchImplementation()
	{			
		// Rechecked because tutorials may have been turned off while waiting for the time scale.
		if (!Player.I.TutorialEnabled)	
			return;
		
		implementation.Launch();		
	}
	
	public bool HasImplementationForLevel(int level)
	{
		return implementationsPrefabsDescriptions.FirstOrDefault(x => x.targetLevel.Equals(level)) != null;
	}
}
