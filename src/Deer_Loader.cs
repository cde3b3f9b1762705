/// <summary>
/// The level under way and the tables of the nine levels, each indexed by level - 1.
/// </summary>
public class Deer_Loader
{
    public static int Deer_CurrentLevel = 1;
    /// <summary>Seconds to finish each level.</summary>
    public static float[] TotalFinishTime = { 120, 120, 150, 150, 180, 180, 210, 210, 240 };
    /// <summary>Bullets given for each level.</summary>
    public static int[] GivenBullet = { 8, 8, 10, 10, 12, 12, 14, 14, 16 };
    /// <summary>Kills that finish each level.</summary>
    public static int[] Deer_Finish = { 3, 3, 3, 4, 4, 4, 4, 4, 4 };
}
