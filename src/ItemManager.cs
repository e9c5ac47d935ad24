/// <summary>
/// The items picked and paid for in gold; the items dialog refunds and clears them.
/// </summary>
public class ItemManager
{
    public static bool life;
    public static bool powerUp;
    public static bool superPower;
}
