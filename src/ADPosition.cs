/// <summary>
/// Maps the ad placement keys declared here to display labels. GetType returns the label for a
/// known key and an empty string for any other input. buyPlantAtShop and getAirdrop share the same
/// label.
/// </summary>
public static class ADPosition
{
    public const string getAngry        = "getAngry";
    public const string buyPlantAtShop  = "buyPlantAtShop";
    public const string doubleOfflineEarnings = "doubleOfflineEarnings";
    public const string playSpin        = "playSpin";
    public const string getAirdrop      = "getAirdrop";

    public static string GetType(string type)
    {
        switch (type)
        {
            case getAngry:
                return "加速";
            case buyPlantAtShop:
                return "解锁物品";
            case doubleOfflineEarnings:
                return "多倍奖励";
            case playSpin:
                return "抽奖";
            case getAirdrop:
                return "解锁物品";

            default:
                return "";
        }
    }
}
