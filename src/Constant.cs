/// <summary>
/// Holds game-wide tuning values. The const members are fixed when the code is compiled. The static
/// fields can be changed at runtime, and any change is seen by every reader.
/// </summary>
public static class Constant
{
    public const int maxPlantLevel = 60;
    public const int shopADCD = 300;
    public const float speedScale = 0.8624f;
    public const float enemyScale = 1f;
    public const float heroScale = 0.9f;
    public const float bulletSpeed = 500;

    public static string appName = "我要回农村";

    public static float UIScale = 1f;
    public static float trailRenderScale = 1f;
    public static int maxLevel = 60;
    public static int giftPlantInterval = 16000;
    public static int giftAutoOpenTime = 8000;
    public static int maxAngryTime = 150000;

    public static int wuRenJiInterval = 30000;
    public static int rankUnlockLv = 7;

    /// <summary>
    /// Degrees per radian (180/π) and radians per degree (π/180). Multiplying 1 radian by ToAngle
    /// gives about 57.3 degrees.
    /// </summary>
    public static double ToAngle = 57.29577951308232;
    public static double ToRadian = 0.017453292519943295;

    public static int unlockDroneLevel = 5;

    public static int[] unLockPrice = new int[] { 0, 0, 0, 0, 0, 100, 1500, 10560, 73785, 344163, 1767845, 3069284 };

    public static float globalTimeScale = 1f;
    public static bool recording = false;
}
