using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lives in drag mode; the last one lost ends the round.
/// </summary>
public class BloodUI : MonoBehaviour
{
    public static BloodUI Instance;
    public GameObject Content;
    public Text BloodText;
    [Header("生命数")]
    public int MaxBlood;
    private int blood;
    private void Awake()
    {
        Instance = this;
    }
    /// <summary>
    /// Opening fills the lives again.
    /// </summary>
    public void Open(bool b)
    {
        Content.SetActive(b);
        if (b)
        {
            blood = MaxBlood;
            BloodText.text = blood.ToString();
        }
    }
    public void MinusBlood()
    {
        blood--;
        BloodText.text = blood.ToString();
        if (blood <= 0)
        {
            GameControl.Instance.MyType = GameType.Over;
        }
    }
}
