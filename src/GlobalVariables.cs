/// <summary>
/// State shared across scenes. vehicle_no indexes LevelsArchitecture.vehicles (0 bike, 1 robot,
/// 2 truck).
/// </summary>
public class GlobalVariables
{
    public static int vehicle_no;
    public static bool isWatchVideoLevel;
}
