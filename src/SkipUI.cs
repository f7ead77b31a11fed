using UnityEngine;

/// <summary>
/// Drag mode's skip button: deals the next item without counting anything.
/// </summary>
public class SkipUI : MonoBehaviour
{
    public static SkipUI Instance;
    public GameObject Content;
    private void Awake()
    {
        Instance = this;
    }
    public void Open(bool b)
    {
        Content.SetActive(b);
    }
    public void SkipButton()
    {
        SoundControl.Instance.PlaySource(Sound.按键);
        ItemControl.Instance.ChangeTheItem();
    }
}
