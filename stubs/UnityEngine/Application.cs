// Stand-in for the Unity engine: level loading and the frames that the engine runs.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		// The levels in the build: the host registers what builds each one.
		public static Dictionary<string, System.Action> levels = new Dictionary<string, System.Action>();
		public static string loadedLevelName;
		internal static double time;

		public static void LoadLevel(string name)
		{
			List<GameObject> unloaded = GameObject.scene;
			foreach (GameObject g in unloaded)
				g.components.ForEach(c => c.Switch(false));
			foreach (GameObject g in unloaded)
				g.components.FindAll(c => c.awoken).ForEach(c => c.Send("OnDestroy"));
			foreach (GameObject g in unloaded)
			{
				g.destroyed = g.transform.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
			}
			GameObject.scene = new List<GameObject>();
			loadedLevelName = name;
			levels[name]();
		}

		// Not Unity's: the host runs frames for the given seconds of game time.
		public static void RunFrames(float seconds)
		{
			for (double end = time + seconds - 0.001; time < end; )
			{
				time += 0.02;
				List<Component> live = GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList();
				foreach (Component c in live.FindAll(c => c.enabled && !c.started))
				{
					c.started = true;
					IEnumerator routine = c.Send("Start") as IEnumerator;
					if (routine != null)
						((MonoBehaviour)c).StartCoroutine(routine);
				}
				foreach (Component c in live.FindAll(c => c.enabled))
					c.Send("Update");
				foreach (Routine r in MonoBehaviour.routines.ToArray())
					if (r.resumeAt < time && MonoBehaviour.routines.Contains(r))
						r.Step();
			}
		}
	}
}
