using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Field mode's mistake panel: lists the mistakes held, the one just made among them.
/// </summary>
public class MistakeUI : MonoBehaviour
{
    public static MistakeUI Instance;
    public GameObject Content;
    public Text MistakeText;
    private void Awake()
    {
        Instance = this;
    }
    public void Open(bool b)
    {
        Content.SetActive(b);
        MistakeText.text = "";
    }
    public void ShowMistake()
    {
        MistakeText.text = GameOverUI.Instance.MistakeList();
    }
}
