/*
 * Runs each test on a freshly built scene and drives it only through Player.Command lines, reading
 * the console text those commands print. Every test starts from a temporary PlayerPrefs file and
 * an empty static mistake list. Helpers capture that output, collect live components from
 * Engine.Objects, and format positions for commands. Others build compound gestures: dropping the
 * drag item on a bin, tapping a field item, and finding a field item that no other overlaps.
 * Assertions check the printed labels and the component state together.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps singletons and a static mistake list, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each thing the game does, each on a fresh start of the player's own scene, driven by the player's commands.
/// </summary>
public class JobTests
{
    private readonly string started;

    public JobTests()
    {
        // A new prefs file per test keeps a saved volume setting from leaking into the next test.
        PlayerPrefs.path = Path.GetTempFileName();
        GameOverUI.MistakeItemData.Clear();
        // Startup output is kept so tests can check what Build printed, such as the music
        // starting.
        started = Output(Scene.Build);
    }

    private static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            // Restored in finally, so a failing action still gives the console back.
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>
    /// Each line runs in order as one player command, and everything they print comes back as one
    /// string.
    /// </summary>
    private static string Play(params string[] lines) => Output(() => Array.ForEach(lines, line => Player.Command(line)));

    private static List<T> All<T>() => Engine.Objects.Select(o => o.GetComponent<T>()).Where(c => c != null).ToList();

    /// <summary>
    /// Invariant formatting keeps the decimal point a dot whatever the machine's culture, so
    /// commands parse the same everywhere.
    /// </summary>
    private static string At(Vector3 p) => FormattableString.Invariant($"{p.x} {p.y}");

    /// <summary>
    /// Presses at (0, 1), where the target item sits, moves to the bin's position, releases, then
    /// prints the scene.
    /// </summary>
    private static string Drop(Rubbish bin) => Play("down 0 1", "move " + At(bin.transform.position), "up", "show");

    private static Rubbish WrongBin(Item item) => GameControl.Instance.AllRubbish.First(b => b != GameControl.Instance.FindRubbish(item.MyData.类型));

    private static string Tap(Item item) => Play("down " + At(item.transform.position), "up", "show");

    /// <summary>
    /// A field item of the type, or not of it, that no other overlaps, so a tap on it hits it alone.
    /// </summary>
    private static Item Alone(bool ofTarget)
    {
        List<Item> items = All<Item>().Where(i => i.CompareTag(RangeItemControl.PlayerTag)).ToList();
        // Items count as overlapping when both axes are within 0.5, the width of an item sprite.
        // The one chosen has no such neighbour, so the tap cannot hit another item.
        return items.First(i => (i.MyData.类型 == RangeItemControl.Instance.FindRT.ToString()) == ofTarget && items.All(o => o == i
            || Math.Abs(o.transform.position.x - i.transform.position.x) > 0.5f || Math.Abs(o.transform.position.y - i.transform.position.y) > 0.5f));
    }

    [Fact]
    public void StartLoadsDataPlaysMusicOpensHomepageAndFloatsItems()
    {
        Assert.Equal(20, LoadData.Instance.AllData.Count);
        Assert.True(VolumeController.Instance.blVolume);
        Assert.Contains("sound: 背景音乐", started);
        Assert.Contains("DragMode:", Play("show"));
        // After 1.1 seconds exactly one float exists. Eight seconds later that float is gone and
        // others have replaced it.
        Play("wait 1.1");
        Float first = Assert.Single(All<Float>());
        Play("wait 8");
        Assert.DoesNotContain(first, All<Float>());
        Assert.NotEmpty(All<Float>());
    }

    [Fact]
    public void SoundOffStopsMusicAndStaysOffAfterRestart()
    {
        Assert.Contains("sound stopped", Play("click VolumeController.changeVolume"));
        // A second Build prints no sound, showing that the off setting was saved and honoured on
        // restart.
        Assert.DoesNotContain("sound", Output(Scene.Build));
        Assert.False(VolumeController.Instance.blVolume);
        Assert.Contains("Volume: [声音关]", Play("show"));
        Assert.Contains("sound: 背景音乐", Play("click VolumeController.changeVolume"));
        Assert.Contains("Volume: [声音开]", Play("show"));
    }

    [Fact]
    public void HelpStopsFloatingWhileOpen()
    {
        Play("wait 1.1");
        Assert.Contains("HelpText:", Play("click HomepageUI.OpenHelp", "wait 2", "show"));
        Assert.Empty(All<Float>());
        Assert.DoesNotContain("HelpText:", Play("click HomepageUI.CloseHelp", "wait 1.1", "show"));
        Assert.NotEmpty(All<Float>());
    }

    [Fact]
    public void PreviewPagesWrapAtBothEnds()
    {
        Assert.Contains("Picture: [可回收物图鉴]", Play("click HomepageUI.PreviewButton", "wait 1.1", "show"));
        Assert.Empty(All<Float>());
        // Going back from page 0 wraps to the last page, and going forward from there wraps to
        // page 0.
        Assert.Contains("Picture: [其他垃圾图鉴]", Play("click PreviewUI.ChangeButton -1", "show"));
        Assert.Contains("Picture: [可回收物图鉴]", Play("click PreviewUI.ChangeButton 1", "show"));
        Assert.DoesNotContain("Picture:", Play("click PreviewUI.BackButton", "wait 1.1", "show"));
        Assert.NotEmpty(All<Float>());
    }

    [Fact]
    public void DragModeJudgesEachDrop()
    {
        Play("click HomepageUI.BeginButton 0");
        Item item = ItemControl.Instance.TargetItem;
        string shown = Play("show");
        Assert.Contains("Message: " + item.MyData.名字, shown);
        Assert.Contains("Score: 0", shown);
        Assert.Contains("Time: 1:00", shown);
        Assert.Contains("Lives: 3", shown);

        Rubbish right = GameControl.Instance.FindRubbish(item.MyData.类型);
        shown = Drop(right);
        Assert.Contains("Score: 1", shown);
        Assert.Contains("Time: 1:02", shown);
        Assert.Contains("Message: " + item.MyData.名字, shown);
        Assert.Same(right.TrueSprite, right.VerdictSprite.sprite);

        string name = item.MyData.名字;
        right = GameControl.Instance.FindRubbish(item.MyData.类型);
        Rubbish wrong = WrongBin(item);
        shown = Drop(wrong);
        Assert.Same(wrong.FalseSprite, wrong.VerdictSprite.sprite);
        Assert.Same(right.TrueSprite, right.VerdictSprite.sprite);
        Assert.Contains("Lives: 2", shown);
        Assert.Contains("Score: 1", shown);
        Assert.Contains(GameOverUI.MistakeItemData.Values, m => m.MyData.名字 == name);

        name = item.MyData.名字;
        // Releasing away from every bin returns the item to y = 1 and keeps the same item, with no
        // life lost.
        shown = Play("down 0 1", "move 2 3", "up", "show");
        Assert.Equal(1, item.transform.position.y);
        Assert.Contains("Message: " + name, shown);
        Assert.Contains("Lives: 2", shown);

        Drop(WrongBin(item));
        shown = Drop(WrongBin(item));
        // The third wrong drop takes lives from 3 to 0 and ends the round.
        Assert.Contains("Over: 游戏结束", shown);
    }

    [Fact]
    public void SkipDealsAnotherItemCountingNothing()
    {
        Play("click HomepageUI.BeginButton 0");
        List<string> names = Enumerable.Range(0, 10).Select(_ =>
        {
            Play("click SkipUI.SkipButton");
            return ItemControl.Instance.TargetItem.MyData.名字;
        }).ToList();
        // Ten skips are expected to deal more than one distinct item.
        Assert.True(names.Distinct().Count() > 1);
        string shown = Play("show");
        Assert.Contains("Message: " + names.Last(), shown);
        Assert.Contains("Score: 0", shown);
        Assert.Contains("Lives: 3", shown);
    }

    [Fact]
    public void FieldModeCountsTapsAndPansTheField()
    {
        RangeItemControl field = RangeItemControl.Instance;
        Play("click HomepageUI.BeginButton 1", "wait 0.2");
        string shown = Play("show");
        Assert.Contains("Message: " + field.FindRT + ":" + field.OverNum, shown);
        Assert.DoesNotContain("Skip:", shown);

        int count = field.OverNum;
        Item right = Alone(true);
        shown = Tap(right);
        Assert.Equal(count - 1, field.OverNum);
        Assert.Contains("Score: 1", shown);
        Assert.DoesNotContain(right, All<Item>());

        Item wrong = Alone(false);
        shown = Tap(wrong);
        Assert.Contains("Mistake: " + wrong.MyData.名字 + "（" + wrong.MyData.类型 + "）：" + wrong.MyData.描述, shown);
        // The time matches 60 seconds plus AddSeconds 2 for the right tap, less MinusSeconds 5 for
        // the wrong one.
        Assert.Contains("Time: 0:57", shown);
        Assert.DoesNotContain(wrong, All<Item>());

        // The press at y = 4.5 is above the field's top corner at 3.5, so it hits no item and
        // drags the field. A move of 1 pans the items about 1 to the right.
        Play("down 0 4.5", "wait 0.5", "move 1 4.5", "up", "wait 3");
        Assert.InRange(field.AllItem.position.x, 0.9f, 1.1f);
        Play("down 0 4.5", "wait 0.5", "move 4 4.5", "up", "wait 3");
        // A move of 4 would pass UpRight at 2.5, so the pan stops at that corner.
        Assert.InRange(field.AllItem.position.x, 1.1f, field.ScopePs[1].position.x);

        // A field dealt from one type alone asks for that type.
        ItemControl.Instance.ALLSprite.RemoveAll(s => LoadData.Instance.FindData(s.name).类型 != nameof(RubbishType.有害垃圾));
        for (int a = 0; a < 8; a++)
        {
            // Each pass leaves the round, goes home and deals a fresh field. Eight passes guard
            // against a lucky deal.
            Play("click InPlayUI.HomeButton", "click GameOverUI.HomeButton", "click HomepageUI.BeginButton 1");
            Assert.Equal(RubbishType.有害垃圾, field.FindRT);
            Assert.InRange(field.OverNum, 5, 29);
        }
    }

    [Fact]
    public void TimeOutEndsTheRoundInEitherMode()
    {
        foreach (int mode in new[] { 0, 1 })
        {
            // Waiting 61 seconds outlasts the 60-second limit.
            string shown = Play("click HomepageUI.BeginButton " + mode, "wait 61", "show");
            Assert.False(TimeUI.Instance.CanWork);
            Assert.False(ItemControl.Instance.Content.activeSelf || RangeItemControl.Instance.Content.activeSelf);
            Assert.Contains("Over: 游戏结束", shown);
            Play("click GameOverUI.HomeButton");
        }
    }

    [Fact]
    public void GameOverListsMistakesAndHomeStartsFresh()
    {
        Play("click HomepageUI.BeginButton 0");
        Item item = ItemControl.Instance.TargetItem;
        string first = item.MyData.名字 + "（" + item.MyData.类型 + "）";
        for (int a = 0; a < 3; a++)
        {
            Drop(WrongBin(item));
        }
        Assert.Contains("Mistakes: " + first, Play("show"));
        Assert.Contains("DragMode:", Play("click GameOverUI.HomeButton", "wait 1.1", "show"));
        Assert.NotEmpty(All<Float>());

        // Leaving a round early still shows game over, and the previous round's mistake is no
        // longer listed.
        string shown = Play("click HomepageUI.BeginButton 1", "click InPlayUI.HomeButton", "show");
        Assert.Contains("Over: 游戏结束", shown);
        Assert.DoesNotContain(first, shown);
        shown = Play("click GameOverUI.HomeButton", "click HomepageUI.BeginButton 0", "show");
        Assert.Contains("Score: 0", shown);
        Assert.Contains("Time: 1:00", shown);
        Assert.Contains("Lives: 3", shown);
        Assert.Empty(GameOverUI.MistakeItemData);
    }

    [Fact]
    public void EveryItemSpriteFindsItsDataAndAnUnknownNameIsLogged()
    {
        Assert.All(ItemControl.Instance.ALLSprite, s => Assert.Equal(s.name, LoadData.Instance.FindData(s.name).名字));
        // An unknown name returns null and logs the name it missed.
        Assert.Contains("没有找到:不存在", Output(() => Assert.Null(LoadData.Instance.FindData("不存在"))));
    }

    [Fact]
    public void BinVerdictHidesAfterItsTimerAndShowsAgain()
    {
        Play("click HomepageUI.BeginButton 0");
        for (int a = 0; a < 2; a++)
        {
            Rubbish right = GameControl.Instance.FindRubbish(ItemControl.Instance.TargetItem.MyData.类型);
            Assert.Contains("Verdict: 对", Drop(right));
            // The verdict marker hides within 0.25 seconds. The loop shows it appears again on the
            // next drop.
            Assert.DoesNotContain("Verdict:", Play("wait 0.25", "show"));
        }
    }

    [Fact]
    public void ClearedFieldStartsANewFieldWithTimeRenewed()
    {
        RangeItemControl field = RangeItemControl.Instance;
        Play("click HomepageUI.BeginButton 1", "wait 0.2");
        Tap(Alone(false));
        List<Item> old = All<Item>();
        // Setting OverNum to 1 makes the next right tap clear the field.
        field.OverNum = 1;
        string shown = Tap(Alone(true));
        Assert.Contains("Time: 1:02", shown);
        Assert.Contains("Message: " + field.FindRT + ":" + field.OverNum, shown);
        Assert.True(field.OverNum > 0);
        Assert.DoesNotContain(All<Item>(), i => old.Contains(i) && i.CompareTag(RangeItemControl.PlayerTag));

        // The round's mistakes outlast its fields.
        Tap(Alone(false));
        Assert.Equal(2, GameOverUI.MistakeItemData.Count);
    }
}
