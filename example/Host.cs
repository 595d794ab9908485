// Plays Unity's part for the example: builds the level scene, runs frames and turns commands into the
// player's taps and into what happens in the level.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Host
{
	// Each object that can be tapped stands at its index as x; nothing else stands where ok and tip do.
	private static readonly string[] places = { "house", "res1", "res2", "farm", "obstacle", "area", "hall", "boost", "ok", "tip" };

	// The tutorial prefabs: steps split by '|', each with its buttons as object:method and the label.
	private static readonly Dictionary<int, string> prefabs = new Dictionary<int, string>
	{
		{ 1, "label res1:OnResourceButton_Clicked res2:OnResourceButton_Clicked|farm:OnRepairFarm_Clicked|obstacle:OnRemoveObstacle_Clicked|ok:OnFarmOk_Clicked|obstacle:OnRemoveObstacle_Clicked" },
		{ 2, "res1:OnResourceButton_Clicked res2:OnResourceButton_Clicked|res1:OnResourceButton_Clicked|area:OnBuildingArea_Clicked|res1:OnResourceButton_Clicked res2:OnResourceButton_Clicked|res1:OnResourceButton_Clicked res2:OnResourceButton_Clicked|res1:HandleRes2Clicked res2:HandleRes2Clicked|house:HandleButtonAndHide" },
		{ 3, "area:OnOkToBuildButton_clicked|ok:OnOkToBuildButton_clicked" },
		{ 7, "boost:OnTutorialButton_Clicked" },
		{ 10, "hall:OnHallBtn_clicked" },
		{ 12, "tip:OnTip_clicked" },
	};

	private readonly int level;
	private readonly List<string> printed = new List<string>();

	public Host(int level)
	{
		this.level = level;
		Player.I.CurrentLevel = level;
		Application.levels["level"] = Build;
	}

	public string Start()
	{
		Application.LoadLevel("level");
		printed.Add("level " + level + (TutorialsManager.I.HasImplementationForLevel(level) ? ": tutorial" : ": no tutorial"));
		return Print();
	}

	public string Run(string command)
	{
		string[] words = command.Split(' ');
		string arg = words.Length > 1 ? words[1] : null;
		Worker worker = Object.FindObjectOfType(typeof(Worker)) as Worker;
		switch (words[0])
		{
			case "click": Click(arg); break;
			case "timescale": AppTimer.I.GameTimeScale = float.Parse(arg, CultureInfo.InvariantCulture); break;
			case "leave": worker.isAtHome = false; break;
			case "return": worker.ReturnHome(); break;
			case "finish": GameObject.Find(arg).GetComponent<Building>().FinishWork(); break;
			case "product": (Object.FindObjectOfType(typeof(ProductionBuilding)) as ProductionBuilding).CreateProduct(); break;
			case "noway": ActionPanelsManager.I.ShowNoWayPanel(); break;
			case "noresources": ActionPanelsManager.I.ShowNoResourcesPanel(new ResourcesAmount { gem = int.Parse(arg) }); break;
			case "humorist": EnemyManager.I.CreateHumorist(new Vector3(places.Length, 0, 0)); break;
			case "tutorial": Player.I.TutorialEnabled = arg == "on"; break;
			case "wait": Application.RunFrames(float.Parse(arg, CultureInfo.InvariantCulture)); break;
			default: printed.Add("unknown command: " + command); break;
		}
		return Print();
	}

	// The tap lands on the active object of that name and clicks the frontmost item under it.
	private void Click(string name)
	{
		GameObject target = GameObject.Find(name);
		tk2dUIItem item = null;
		if (target != null)
		{
			Input.mousePosition = target.transform.position;
			item = Physics.RaycastAll(Camera.main.ScreenPointToRay(Input.mousePosition)).Select(h => h.transform.GetComponent<tk2dUIItem>())
				.Where(i => i != null).OrderBy(i => i.transform.position.z).FirstOrDefault();
		}
		if (item == null)
			printed.Add("no " + name);
		else
			item.SimulateClick();
	}

	private string Print()
	{
		Application.RunFrames(0.1f);
		TutorialImplementation tutorial = Object.FindObjectOfType(typeof(TutorialImplementation)) as TutorialImplementation;
		List<Transform> steps = tutorial ? tutorial.transform.Cast<Transform>().ToList() : new List<Transform>();
		Transform shown = steps.FirstOrDefault(s => s.gameObject.activeSelf);
		string step = "step -";
		if (shown != null)
		{
			step = "step " + steps.IndexOf(shown);
			tk2dTextMesh label = shown.Cast<Transform>().Select(part => part.GetComponent<tk2dTextMesh>()).FirstOrDefault(l => l != null);
			if (label != null)
				step += " \"" + label.text + "\"";
		}
		printed.Add(step + ", blocker " + (GameObject.Find("blocker") != null ? "on" : "off"));
		string text = string.Join("\n", printed);
		printed.Clear();
		return text;
	}

	private void Build()
	{
		GameObject managers = new GameObject("managers");
		managers.AddComponent<GameLogicManager>();
		managers.AddComponent<AppTimer>();
		managers.AddComponent<ActionPanelsManager>();
		managers.AddComponent<EnemyManager>();
		managers.AddComponent<BoostsManager>();
		GameObject gui = new GameObject("GUI");
		GameObject blocker = Child("blocker", gui.transform);
		blocker.SetActive(false);
		Set(gui.AddComponent<GameGUIManager>(), "blocker", blocker);
		foreach (string name in places.Take(8))
			Button(name, null).OnClick += () => printed.Add(name + " clicked");
		GameObject house = GameObject.Find("house");
		house.AddComponent<House>().workers.Add(Child("worker", house.transform).AddComponent<Worker>());
		GameObject area = GameObject.Find("area");
		GameObject mill = Child("mill", area.transform);
		mill.SetActive(false);
		Set(area.AddComponent<BuildingArea>(), "building", mill.AddComponent<ProductionBuilding>());
		GameObject.Find("hall").AddComponent<Hall>();
		GameObject holder = new GameObject("prefabs");
		holder.SetActive(false);
		Set(Child("Tutorials", null).AddComponent<TutorialsManager>(), "implementationsPrefabsDescriptions", prefabs.Select(p =>
			new TutorialsManager.ImplementationPrefabDescription { targetLevel = p.Key, targetPrefab = Prefab(p.Key, p.Value, holder.transform) }).ToArray());
	}

	private static GameObject Prefab(int level, string steps, Transform holder)
	{
		GameObject root = Child("tutorial", holder);
		Component tutorial = root.AddComponent(typeof(TutorialImplementation).Assembly.GetType("TutorialImplementation" + level.ToString("00")));
		foreach (string step in steps.Split('|'))
		{
			Transform shown = Child("step", root.transform).transform;
			foreach (string part in step.Split(' '))
			{
				string[] button = part.Split(':');
				if (part == "label")
				{
					Set(tutorial, "tutor_lvl_01_01_label", Child("label", shown).AddComponent<tk2dTextMesh>());
					continue;
				}
				tk2dUIItem item = Button(button[0], shown);
				item.sendMessageTarget = root;
				item.SendMessageOnClickMethodName = button[1];
				if (button[0] == "tip")
					Set(tutorial, "tip", item.transform);
			}
		}
		return root;
	}

	private static GameObject Child(string name, Transform parent)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent;
		return child;
	}

	private static tk2dUIItem Button(string name, Transform parent)
	{
		GameObject button = Child(name, parent);
		button.transform.localPosition = new Vector3(System.Array.IndexOf(places, name), 0, 0);
		button.AddComponent<BoxCollider>();
		return button.AddComponent<tk2dUIItem>();
	}

	// Sets a field that Unity's editor fills.
	private static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}
}
