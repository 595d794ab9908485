using UnityEngine;
using System.Collections.Generic;

public class BoostsManager : wqLocalSingletonBehaviour<BoostsManager>
{
	public enum BoostType
	{
		MovementSpeed
	}

	public Dictionary<BoostType, Boost> boosts = new Dictionary<BoostType, Boost>
	{
		{ BoostType.MovementSpeed, new Boost() },
	};
}
