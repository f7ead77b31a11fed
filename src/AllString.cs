/// <summary>
/// Holds a shared constant: the resource name that LoadData parses as JSON.
/// </summary>
public class AllString
{
    public const string OcName = "垃圾计划", _s = "";
}
