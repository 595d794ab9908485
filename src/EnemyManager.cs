using UnityEngine;

public class EnemyManager : wqLocalSingletonBehaviour<EnemyManager>
{
	public event System.Action<Humorist> humoristWasCreated_event;

	public void CreateHumorist(Vector3 position)
	{
		GameObject humorist = new GameObject("humorist");
		humorist.transform.localPosition = position;
		humoristWasCreated_event?.Invoke(humorist.AddComponent<Humorist>());
	}
}
