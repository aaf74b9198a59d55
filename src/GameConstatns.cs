/// <summary>
/// Free-mode choice made in the menu and read by the gameplay scene.
/// </summary>
public class GameConstatns
{
    public static bool IsFreeMode;
    public static int FreeModeLevelNumber;
}
