using System.IO;
using System.Xml.Serialization;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene for the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class TutorialTests
{
	private const string Label = "step 0 \"Builder 7, tap both resources to gather them\", blocker on";

	public TutorialTests()
	{
		Player.I = new Player { SelectedId = 7 };
	}

	// Runs the script's commands in the level, each followed by what it must print (null: not checked).
	private static Host Play(int level, params string[] script)
	{
		Host host = new Host(level);
		host.Start();
		for (int i = 0; i < script.Length; i += 2)
		{
			string printed = host.Run(script[i]);
			if (script[i + 1] != null)
				Assert.Equal(script[i + 1], printed);
		}
		return host;
	}

	[Fact]
	public void Level1()
	{
		Play(1, "timescale 1", Label,
			"click res1", "res1 clicked\n" + Label,
			"click res2", "res2 clicked\nstep -, blocker on",
			"return", "step -, blocker on",
			"return", "step 1, blocker on",
			"click farm", "farm clicked\nstep 2, blocker on",
			"click obstacle", "obstacle clicked\nstep -, blocker on",
			"return", "step 3, blocker on",
			"click ok", "step -, blocker off",
			"leave", null, "noway", "step -, blocker off",
			"return", null, "noway", "step 4, blocker on",
			"click obstacle", "obstacle clicked\nstep -, blocker off");
	}

	[Fact]
	public void Level2()
	{
		Play(2, "timescale 1", null, "click res1", null, "click res2", null, "return", null, "return", "step 1, blocker on",
			"click res1", null, "return", "step 2, blocker on",
			"click area", "area clicked\nstep -, blocker on",
			"finish area", null, "product", "step -, blocker on", "product", null, "return", "step 3, blocker on",
			"click res1", null, "click res2", null, "return", "step 4, blocker on",
			"click res1", null, "click res2", null, "return", null, "return", "step 5, blocker on",
			"click res1", null, "click res2", "res2 clicked\nstep -, blocker on",
			"leave", null, "wait 2", "step -, blocker on",
			"return", "step 6, blocker on",
			"click house", "house clicked\nstep -, blocker on",
			"finish house", "step -, blocker off");
	}

	[Fact]
	public void Level3()
	{
		Play(3, "timescale 1", "step 0, blocker on",
			"click area", "area clicked\nstep -, blocker off",
			"noresources 0", "step -, blocker off",
			"noresources 5", "step 1, blocker on",
			"click ok", "step -, blocker off");
	}

	[Fact]
	public void Level7()
	{
		Host host = new Host(7);
		host.Start();
		Assert.Equal(0.1f, BoostsManager.I.boosts[BoostsManager.BoostType.MovementSpeed].RemainingCooldownTime);
		Assert.Equal("step 0, blocker on", host.Run("timescale 1"));
		Assert.Equal("boost clicked\nstep -, blocker off", host.Run("click boost"));
	}

	[Fact]
	public void Level10()
	{
		Play(10, "timescale 1", "step 0, blocker on",
			"click hall", "hall clicked\nstep -, blocker on",
			"finish area", "step -, blocker on",
			"finish hall", "step -, blocker off");
	}

	[Fact]
	public void Level12()
	{
		Host host = Play(12, "timescale 1", "step 0, blocker off", "click humorist", "no humorist\nstep 0, blocker off");
		Assert.Equal("step 0, blocker on", host.Run("humorist"));
		Transform tip = GameObject.Find("tip").transform;
		Assert.Equal("humorist", tip.parent.gameObject.name);
		Assert.Equal(new Vector3(0, 0, -20), tip.localPosition);
		Assert.Equal("step -, blocker off", host.Run("click humorist"));
		Assert.Same(((Component)Object.FindObjectOfType(typeof(TutorialImplementation12))).transform, tip.parent);

		Play(12, "humorist", "step -, blocker on", "timescale 1", "step 0, blocker on", "click humorist", "step -, blocker off");
	}

	[Fact]
	public void TutorialLaunchesWhenGameTimeRunsAtNormalSpeed()
	{
		Host host = new Host(1);
		Assert.Equal("level 1: tutorial\nstep -, blocker off", host.Start());
		Assert.Equal("step -, blocker off", host.Run("timescale 0.5"));
		Assert.Equal(Label, host.Run("timescale 1"));
		Transform tutorial = ((Component)Object.FindObjectOfType(typeof(TutorialImplementation))).transform;
		Assert.Same(TutorialsManager.I.transform, tutorial.parent);
		Assert.Equal(new Vector3(0, 0, -10), tutorial.localPosition);

		host = new Host(4);
		Assert.Equal("level 4: no tutorial\nstep -, blocker off", host.Start());
		Assert.Equal("step -, blocker off", host.Run("timescale 1"));
		Assert.All(new[] { 1, 2, 3, 7, 10, 12 }, level => Assert.True(TutorialsManager.I.HasImplementationForLevel(level)));

		Play(1, "tutorial off", null, "timescale 1", "step -, blocker off");
		Player.I.TutorialEnabled = false;
		new Host(1).Start();
		Assert.Empty(TutorialsManager.I.transform);
	}

	[Fact]
	public void TutorialSwitchedOffHidesItAndSwitchedOnReloadsTheLevel()
	{
		Host host = Play(1, "timescale 1", Label);
		TutorialsManager manager = TutorialsManager.I;
		Assert.Equal("step -, blocker off", host.Run("tutorial off"));
		Assert.True(manager != null);
		Assert.Equal("step -, blocker off", host.Run("tutorial on"));
		Assert.True(manager == null);
		Assert.True(TutorialsManager.I != null);
		Assert.Equal(Label, host.Run("timescale 1"));
	}

	[Fact]
	public void SplashesListIsReadFromXml()
	{
		XmlSerializer serializer = new XmlSerializer(typeof(SplashesList));
		SplashesList list = (SplashesList)serializer.Deserialize(new StringReader("<SplashesList><splashes><Splash /><Splash /></splashes></SplashesList>"));
		Assert.Equal(2, list.splashes.Count);
	}
}
