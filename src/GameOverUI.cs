using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game over panel, listing the round's mistakes.
/// </summary>
public class GameOverUI : MonoBehaviour
{
    public static GameOverUI Instance;
    /// <summary>
    /// Written by index from 0 up, with no bound within a round.
    /// </summary>
    public static Dictionary<int, Mistake> MistakeItemData = new Dictionary<int, Mistake>();
    public GameObject Content;
    public Text MistakeText;
    private void Awake()
    {
        Instance = this;
    }
    public void GameIsOver(bool b)
    {
        Content.SetActive(b);
        MistakeText.text = MistakeList();
    }
    /// <summary>
    /// One line a mistake: name, right type and description.
    /// </summary>
    public string MistakeList()
    {
        List<string> ls = new List<string>();
        foreach (Mistake m in MistakeItemData.Values)
        {
            ls.Add(m.MyData.名字 + "（" + m.MyData.类型 + "）：" + m.MyData.描述);
        }
        return string.Join("\n", ls);
    }
    /// <summary>
    /// Clears the mistakes and goes home, so the next mode chosen starts a fresh round.
    /// </summary>
    public void HomeButton()
    {
        SoundControl.Instance.PlaySource(Sound.按键);
        GameIsOver(false);
        MistakeItemData.Clear();
        RegulatorUI.Instance.MyType = WindowType.Homepage;
        GameControl.Instance.MyType = GameType.Await;
    }
}
