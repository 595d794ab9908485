public class ProductionBuilding : Building
{
	public event System.Action productCreated_event;

	public void CreateProduct()
	{
		productCreated_event?.Invoke();
	}
}
