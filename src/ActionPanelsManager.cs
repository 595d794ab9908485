using UnityEngine;

public class ActionPanelsManager : wqLocalSingletonBehaviour<ActionPanelsManager>
{
	public event System.Action noWayPanelShowed_event;
	public event System.Action<ResourcesAmount> noResourcesPanelShowed_event;

	public void ShowNoWayPanel()
	{
		noWayPanelShowed_event?.Invoke();
	}

	public void ShowNoResourcesPanel(ResourcesAmount need)
	{
		noResourcesPanelShowed_event?.Invoke(need);
	}
}
