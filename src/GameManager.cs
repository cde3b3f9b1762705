/// <summary>
/// What the scenes share: the chosen gun, the game's store id and the PlayerPrefs keys.
/// </summary>
public class GameManager
{
    /// <summary>0 to 3, for Gun1 to Gun4.</summary>
    public static int SelectedGUNNumber = 0;
    /// <summary>The game's package id in the store; a placeholder until the store gives one.</summary>
    public static string DeerGames = "com.example.deerhunting";
    public const string GameAUDIO_ = "GameAUDIO_";
    public const string Game_MAX_LEVEL = "Game_MAX_LEVEL";
}
