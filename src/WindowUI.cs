using UnityEngine;

/// <summary>
/// Base of the windows. Every window starts hidden until RegulatorUI opens it.
/// </summary>
public class WindowUI : MonoBehaviour
{
    [Header("窗口类型")]
    public WindowType MyType;
    [Header("窗口内容")]
    public GameObject Content;

    public virtual void Awake()
    {
        Content.SetActive(false);
    }
    public virtual void Start()
    {

    }
    public virtual void Open()
    {
        Content.SetActive(true);
    }
    public virtual void Close()
    {
        Content.SetActive(false);
    }
}
