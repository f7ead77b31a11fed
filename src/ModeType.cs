/// <summary>
/// 游戏模式; the values are the homepage's BeginButton ids.
/// </summary>
public enum ModeType
{
    Mode_01,
    Mode_02
}
