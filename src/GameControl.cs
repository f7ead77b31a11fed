/*
 * Drives the game state. Setting MyType runs ChangeGameType only when the value changes. Await
 * lets floats spawn. Begind stops them, opens the mode in MyModeType through SettingContent, and
 * resets the score and every bin. Over stops the timer UI, closes the mode and shows the game-over
 * screen. The other states only log.
 */
using UnityEngine;

public class GameControl : MonoBehaviour
{
    public static GameControl Instance;
    [SerializeField]
    private GameType myType;
    public GameType MyType
    {
        get { return myType; }
        set { SetMyType(value); }
    }
    /// <summary>
    /// Assigning the current type again does nothing, so a state's side effects run once per
    /// change.
    /// </summary>
    private void SetMyType(GameType gt)
    {
        if (myType != gt)
        {
            myType = gt;
            ChangeGameType();
        }
    }

    public ModeType MyModeType;

    public Rubbish[] AllRubbish = new Rubbish[4];
    private void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        // Goes through the property so ChangeGameType runs, which happens only if the serialized
        // myType is not already Await.
        MyType = GameType.Await;
    }
    private void ChangeGameType()
    {
        switch (myType)
        {
            case GameType.Await:
                Debug.Log("等待");
                FloatControle.Instance.CanWork = true;
                break;
            case GameType.Begind:
                Debug.Log("开始游戏");
                FloatControle.Instance.CanWork = false;
                // Uses whatever MyModeType holds, so it must be set before switching to Begind, as
                // HomepageUI's BeginButton does.
                SettingContent.Instance.ChangeModeType(MyModeType, true);
                ScoreUI.Instance.RestData();
                for (int a = 0; a < AllRubbish.Length; a++)
                {
                    AllRubbish[a].RestData();
                }
                break;
            case GameType.GoOn:
                Debug.Log("继续游戏");
                break;
            case GameType.Playing:
                Debug.Log("游戏中");
                break;
            case GameType.pause:
                Debug.Log("暂停");
                break;
            case GameType.Over:
                Debug.Log("游戏结束");
                TimeUI.Instance.CanWork = false;
                // Passing false makes the active mode's controller stop and hide its content.
                SettingContent.Instance.ChangeModeType(MyModeType, false);
                GameOverUI.Instance.GameIsOver(true);
                break;
        }
    }

    /// <summary>
    /// Matches a bin by its RubbishType name, such as an item's 类型 string; the first match wins and
    /// null means no bin has that name.
    /// </summary>
    public Rubbish FindRubbish(string s)
    {
        for (int a = 0; a < AllRubbish.Length; a++)
        {
            if (AllRubbish[a].MyRubbish.ToString() == s)
            {
                return AllRubbish[a];
            }
        }
        return null;
    }
}
