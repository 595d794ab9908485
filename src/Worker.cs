using UnityEngine;

public class Worker : MonoBehaviour
{
	public bool isAtHome = true;
	public event System.Action unitReturnedHome_event;

	public void ReturnHome()
	{
		isAtHome = true;
		unitReturnedHome_event?.Invoke();
	}
}
