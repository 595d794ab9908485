using UnityEngine;

public class Building : MonoBehaviour
{
	public event System.Action workFinished_event;

	public virtual void FinishWork()
	{
		workFinished_event?.Invoke();
	}
}
