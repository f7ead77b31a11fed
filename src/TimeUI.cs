using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The round's countdown; at zero it stops and ends the round.
/// </summary>
public class TimeUI : MonoBehaviour
{
    public static TimeUI Instance;
    public bool CanWork;
    public Text TimeText;
    [Header("倒计时长")]
    public float MaxTime;
    [Header("答对加时")]
    public float AddSeconds;
    [Header("答错减时")]
    public float MinusSeconds;
    private float nowTime;
    private void Awake()
    {
        Instance = this;
    }
    void Update()
    {
        if (CanWork)
        {
            nowTime -= Time.deltaTime;
            if (nowTime <= 0)
            {
                nowTime = 0;
                CanWork = false;
                GameControl.Instance.MyType = GameType.Over;
            }
            ShowTime();
        }
    }
    /// <summary>
    /// Starts a full count less the time already used, given in minutes and seconds.
    /// </summary>
    public void RestData(int minute, int second)
    {
        nowTime = MaxTime - minute * 60 - second;
        CanWork = true;
        ShowTime();
    }
    public void AddTime()
    {
        nowTime += AddSeconds;
        ShowTime();
    }
    public void MinusTime()
    {
        nowTime -= MinusSeconds;
        ShowTime();
    }
    void ShowTime()
    {
        int t = (int)System.Math.Ceiling(nowTime);
        TimeText.text = t / 60 + ":" + (t % 60).ToString("00");
    }
}
