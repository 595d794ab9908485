public class ResourcesAmount
{
	public int gem;
}
