/// <summary>
/// The player's saved state; it outlives a level load.
/// </summary>
public class Player
{
	public static Player I = new Player();

	public event System.Action event_tutorial_enabled_changed;
	public int CurrentLevel;
	public int SelectedId;
	public ResourcesAmount ResourcesHave = new ResourcesAmount();
	private bool tutorialEnabled = true;

	public bool TutorialEnabled
	{
		get { return tutorialEnabled; }
		set
		{
			if (tutorialEnabled == value)
				return;
			tutorialEnabled = value;
			event_tutorial_enabled_changed?.Invoke();
		}
	}
}
