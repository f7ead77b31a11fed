/// <summary>
/// The four bins; each name is exactly a 类型 of the item data, since bins and items are matched by name.
/// </summary>
public enum RubbishType
{
    可回收物,
    有害垃圾,
    厨余垃圾,
    其他垃圾
}
