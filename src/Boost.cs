public class Boost
{
	public float RemainingCooldownTime;
}
