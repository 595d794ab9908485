using UnityEngine;

public class wqLocalSingletonBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	/// <summary>
	/// The scene's instance: the one that woke, else the one found in the scene.
	/// </summary>
	public static T I
	{
		get
		{
			if (instance == null)
				instance = FindObjectOfType(typeof(T)) as T;
			return instance;
		}
	}

	public static bool Inited
	{
		get { return I != null; }
	}

	protected void Awake()
	{
		instance = this as T;
	}
}
