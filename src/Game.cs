public enum GameMode
{
    Normal,
    Level
}

/// <summary>
/// The game in play: its mode. The play itself is not in this code.
/// </summary>
public class Game
{
    public GameMode Mode { get; private set; }

    public void SetGameMode(GameMode mode)
    {
        Mode = mode;
    }
}
