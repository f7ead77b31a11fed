using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The in-play window; opening it starts a round.
/// </summary>
public class InPlayUI : WindowUI
{
    public static InPlayUI Instance;
    [Header("提示文字")]
    public Text MessageText;
    public override void Awake()
    {
        base.Awake();
        Instance = this;
    }
    public override void Open()
    {
        base.Open();
        GameControl.Instance.MyType = GameType.Begind;
    }
    public void SetMessage(string s)
    {
        MessageText.text = s;
    }
    /// <summary>
    /// The field mode's home button (SettingContent.mode2ToHomeButton) ends the round.
    /// </summary>
    public void HomeButton()
    {
        SoundControl.Instance.PlaySource(Sound.按键);
        GameControl.Instance.MyType = GameType.Over;
    }
}
