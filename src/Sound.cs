/// <summary>
/// 音效
/// </summary>
public enum Sound
{
    按键,
    放下
}
