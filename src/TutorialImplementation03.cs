/*
 * Advances a tutorial step when the no-resources panel reports a gem shortfall after the player
 * confirms building.
 */
using UnityEngine;

public class TutorialImplementation03 : TutorialImplementation
{	
	private bool noResEventAssociated;
	
	void OnOkToBuildButton_clicked(tk2dUIItem btn)
	{
		ObjButton_Clicked(btn);		
		HideCurrent();
		GameGUIManager.I.UIBlockerSetActive(false);				
		noResEventAssociated = true;
		ActionPanelsManager.I.noResourcesPanelShowed_event += NoResourcesPanelShowed_handler;
	}	
	
	void OnDestroy()
	{
		if (ActionPanelsManager.Inited && noResEventAssociated)
			ActionPanelsManager.I.noResourcesPanelShowed_event -= NoResourcesPanelShowed_handler;
	}
	
	void NoResourcesPanelShowed_handler(ResourcesAmount resNeed)
	{	
		// Only a gem shortfall advances; any other missing resource leaves the handler attached
		// for the next panel.
		if (resNeed.gem > Player.I.ResourcesHave.gem)
		{
			noResEventAssociated = false;
			ActionPanelsManager.I.noResourcesPanelShowed_event -= NoResourcesPanelShowed_handler;			
			Next();
		}
	}
}
