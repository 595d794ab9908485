using UnityEngine;

public class TutorialImplementation12 : TutorialImplementation
{
	private bool humoristWasCreatedHandlerCalled;
	[SerializeField]
	private Transform tip;
	
	/// <summary>
	/// Subscribes on enable, so a humorist created before Launch is still caught.
	/// </summary>
	void OnEnable()
	{
		humoristWasCreatedHandlerCalled = false;
		EnemyManager.I.humoristWasCreated_event += HumoristWasCreated_handler;
	}
	
	void OnDisable()
	{
		if (!humoristWasCreatedHandlerCalled && EnemyManager.Inited)			
			EnemyManager.I.humoristWasCreated_event -= HumoristWasCreated_handler;
	}
	
	/// <summary>
	/// The first step is shown, but the tip stays hidden and the blocker stays off until a humorist
	/// appears; where one already has, its tip stays shown.
	/// </summary>
	public override void Launch ()
	{
		base.Launch();		
		if (humoristWasCreatedHandlerCalled)
			return;
		tip.gameObject.SetActive(false);	
		GameGUIManager.I.UIBlockerSetActive(false);
	}
	
	void HumoristWasCreated_handler(Humorist humorist)
	{
		humoristWasCreatedHandlerCalled = true;
		GameGUIManager.I.UIBlockerSetActive(true);
		EnemyManager.I.humoristWasCreated_event -= HumoristWasCreated_handler;
		tip.gameObject.SetActive(true);
		// The tip is parented to the humorist so it follows it at z -20 in front.
		tip.parent = humorist.transform;
		tip.localPosition = new Vector3(0, 0, -20);		
	}
	
	void OnTip_clicked(tk2dUIItem btn)
	{
		// Reparented back before clicking, so the tip no longer depends on the humorist object.
		tip.parent = transform;
		ObjButton_Clicked(btn);
		Next();
	}
}
