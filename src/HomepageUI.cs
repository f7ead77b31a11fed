/*
 * Handles the home screen buttons. Each button plays the key sound. Showing the preview or help
 * pauses float spawning, closing help resumes it, and opening or closing the window also closes
 * the preview and hides help.
 */
using UnityEngine;

public class HomepageUI : WindowUI
{
    public GameObject HelpOBJ;
    public override void Awake()
    {
        base.Awake();
    }
    public override void Start()
    {
        base.Start();
    }
    public void BeginButton(int id)
    {
        // The button's int is cast straight to ModeType, so it must equal an enum value.
        GameControl.Instance.MyModeType = (ModeType)id;
        RegulatorUI.Instance.MyType = WindowType.InPlay;
        SoundControl.Instance.PlaySource(Sound.按键);

    }
    public void PreviewButton()
    {
        SoundControl.Instance.PlaySource(Sound.按键);
        FloatControle.Instance.CanWork = false;
        PreviewUI.Instance.Open();
        HelpOBJ.SetActive(false);
    }
    public void CloseHelp()
    {
        SoundControl.Instance.PlaySource(Sound.按键);
        FloatControle.Instance.CanWork = true;
        HelpOBJ.SetActive(false);
    }
    public void OpenHelp()
    {
        FloatControle.Instance.CanWork = false;
        SoundControl.Instance.PlaySource(Sound.按键);
        HelpOBJ.SetActive(true);
    }
    public override void Open()
    {
        base.Open();
        PreviewUI.Instance.BackButton();
        HelpOBJ.SetActive(false);
    }
    public override void Close()
    {
        base.Close();
        PreviewUI.Instance.BackButton();
        HelpOBJ.SetActive(false);
    }
}
