/// <summary>
/// Whether the reward video was offered in this level; Deer_PlayLoader clears it when a level starts.
/// </summary>
public class RewardedUnityVid
{
    public static bool hasOfferedReward;
}
