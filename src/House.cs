using System.Collections.Generic;
using System.Linq;

public class House : Building
{
	public List<Worker> workers = new List<Worker>();

	public int workersAtHomeCount
	{
		get { return workers.Count(x => x.isAtHome); }
	}
}
