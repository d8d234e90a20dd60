/// <summary>
/// The game state held on LevelManager; only None and HOME_PAGE exist.
/// </summary>
public enum GameState
{
    None,
    HOME_PAGE,
}
