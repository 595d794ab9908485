public class Hall : Building
{
}
