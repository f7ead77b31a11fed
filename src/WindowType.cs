/// <summary>
/// 窗口类型
/// </summary>
public enum WindowType
{
    Homepage,
    InPlay
}
