// Stand-in for the Unity engine: scripts and their coroutines, resumed by frames.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Component
	{
		internal static List<Routine> routines = new List<Routine>();

		public void StartCoroutine(IEnumerator routine)
		{
			new Routine { owner = this, body = routine }.Step();
		}
	}

	internal class Routine
	{
		public MonoBehaviour owner;
		public IEnumerator body;
		public double resumeAt;

		public void Step()
		{
			MonoBehaviour.routines.Remove(this);
			if (!body.MoveNext())
				return;
			WaitForSeconds wait = body.Current as WaitForSeconds;
			resumeAt = Application.time + (wait != null ? wait.seconds : 0);
			MonoBehaviour.routines.Add(this);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class SerializeField : System.Attribute
	{
	}
}
