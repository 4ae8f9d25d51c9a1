/// <summary>
/// Three scene identifiers, numbered 0 to 2: lobby, build-up, then gameplay.
/// </summary>
public enum SceneName
{
    LOBBY_SCENE = 0,
    BUILD_UP_SCENE = 1,
    GAME_PLAY_SCENE = 2
}
