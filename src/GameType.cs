/// <summary>
/// 游戏状态
/// </summary>
public enum GameType
{
    Await,
    Begind,
    GoOn,
    Playing,
    pause,
    Over
}
