public class Splash
{
}
