/*
 * Switches between the two play modes. For Mode_01 or Mode_02, ChangeModeType enables that
 * controller and opens or closes it with b, closes the other, and shows that mode's panels: SkipUI
 * and BloodUI for the first, MistakeUI and the home button for the second.
 */
using UnityEngine;

public class SettingContent : MonoBehaviour
{
    public static SettingContent Instance;
    public ModeType MyModeType;
    public ItemControl IC;
    public RangeItemControl RIC;

    public GameObject mode2ToHomeButton;
    private void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        // Both controllers start disabled, so neither Update runs until a mode is chosen.
        IC.enabled = false;
        RIC.enabled = false;
    }


    void Update()
    {

    }

    public void ChangeModeType(ModeType mt, bool b)
    {

        MyModeType = mt;
        switch (MyModeType)
        {
            case ModeType.Mode_01:
                IC.enabled = true;
                RIC.enabled = false;
                ItemControl.Instance.OpenMode(b);
                RangeItemControl.Instance.OpenMode(false);

                MistakeUI.Instance.Open(false);

                SkipUI.Instance.Open(true);
                BloodUI.Instance.Open(true);
                mode2ToHomeButton.SetActive(false);
                break;
            case ModeType.Mode_02:
                IC.enabled = false;
                RIC.enabled = true;
                ItemControl.Instance.OpenMode(false);
                RangeItemControl.Instance.OpenMode(b);

                MistakeUI.Instance.Open(true);
                SkipUI.Instance.Open(false);
                BloodUI.Instance.Open(false);

                mode2ToHomeButton.SetActive(true);
                break;
        }
        Debug.Log(mt + ":" + b);
    }
}
