using UnityEngine;

public class AppTimer : wqLocalSingletonBehaviour<AppTimer>
{
	public event System.Action<float> event_GameTimeScaleChanged;
	private float gameTimeScale;

	public float GameTimeScale
	{
		get { return gameTimeScale; }
		set
		{
			gameTimeScale = value;
			event_GameTimeScaleChanged?.Invoke(value);
		}
	}
}
