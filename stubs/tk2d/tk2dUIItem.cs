// Stand-in for 2D Toolkit: a UI item that can be tapped.
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
	public GameObject sendMessageTarget;
	public string SendMessageOnClickMethodName;
	public event System.Action OnClick;

	public void SimulateClick()
	{
		OnClick?.Invoke();
		if (sendMessageTarget != null)
			sendMessageTarget.SendMessage(SendMessageOnClickMethodName, this);
	}
}
