using UnityEngine;

public class GameGUIManager : wqLocalSingletonBehaviour<GameGUIManager>
{
	[SerializeField]
	private GameObject blocker;

	public void UIBlockerSetActive(bool active)
	{
		blocker.SetActive(active);
	}
}
