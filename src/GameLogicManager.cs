using UnityEngine;

public class GameLogicManager : wqLocalSingletonBehaviour<GameLogicManager>
{
	public event System.Action<int> event_levelStarted;

	void Start()
	{
		event_levelStarted?.Invoke(Player.I.CurrentLevel);
	}
}
