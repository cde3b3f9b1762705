/// <summary>
/// Kills in the level under way; Deer_PlayLoader sets it back to 0 when a level starts.
/// </summary>
public class ScoreCollectin
{
    public static int score;
}
