using UnityEngine;

public class BuildingArea : Building
{
	[SerializeField]
	private ProductionBuilding building;

	/// <summary>
	/// The building that the area builds stands before the work is told finished.
	/// </summary>
	public override void FinishWork()
	{
		building.gameObject.SetActive(true);
		base.FinishWork();
	}
}
