/*
 * Builds the game's whole scene in code, ready for the player's commands to drive. Objects are
 * created in dependency order: audio first, then the floating items, the drag and field play areas
 * with their prefabs, the homepage and preview pages, and the in-play HUD. After that, the window
 * registry, the game controller and the settings are wired to objects made earlier. Every
 * reference is assigned before Engine.Wake starts the components, and Engine.Frame then hands each
 * frame to Player.Step. The helpers at the end make positioned objects, text labels, sprite
 * renderers, blank sprites, clips and downward move modes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene that Unity would load, made in code: the objects, their components and field values, the prefabs, and
/// blank placeholder sprites and clips. Buttons are labels that say the command which clicks them.
/// </summary>
public static class Scene
{
    public static void Build()
    {
        // Build runs again on every restart (the tests call it a second time), so the engine is
        // cleared before any object is made.
        Engine.Clear();
        GameObject camera = Make("Main Camera");
        camera.transform.localPosition = new Vector3(0, 0, -10);
        camera.AddComponent<CameraControle>().Ca = camera.AddComponent<Camera>();

        // The BGM comes before the volume, whose Awake calls BgmController.Instance.
        GameObject bgm = Make("BGM");
        BgmController bc = bgm.AddComponent<BgmController>();
        bc.bgmAS = bgm.AddComponent<AudioSource>();
        bc.bgmMap = Clips("背景音乐1", "背景音乐2");
        GameObject volume = Make("Volume");
        VolumeController vc = volume.AddComponent<VolumeController>();
        // The volume shares the BGM's own AudioSource, so muting acts on the source that plays the
        // music.
        vc.bgmAs = bc.bgmAS;
        // The first sprite shows while sound is on and the second while it is off, as the tests'
        // show output confirms.
        vc.voSprite = new List<Sprite> { Blank("声音开", 0.5f), Blank("声音关", 0.5f) };
        vc.voImage = volume.AddComponent<Image>();
        Label("VolumeButton", volume, "声音 [click VolumeController.changeVolume]");
        GameObject sound = Make("Sound");
        SoundControl sc = sound.AddComponent<SoundControl>();
        sc.AudioSource = sound.AddComponent<AudioSource>();
        sc.ItemDown = Clips("落下1", "落下2");
        sc.ButtonDown = Clips("按键");
        sc.Verdict = Clips("错误", "正确");

        // Every item sprite is named after the 名字 of a data entry.
        JsonData data = JsonMapper.ToObject(Resources.Load(AllString.OcName).ToString());
        // Each sprite is named after one data entry, so LoadData.FindData(sprite.name) can map it
        // back to its entry.
        List<Sprite> items = Enumerable.Range(0, data.Count).Select(a => Blank(data[a]["名字"].ToString(), 0.5f)).ToList();

        GameObject floatPre = Make("FloatItem");
        floatPre.AddComponent<Float>().MySprite = floatPre.AddComponent<SpriteRenderer>();
        Engine.Prefab(floatPre);
        GameObject floats = Make("Float");
        FloatControle fc = floats.AddComponent<FloatControle>();
        fc.AllFloat = floats.transform;
        fc.FloatPre = floatPre;
        // Every mode moves along (x, -1, 0), so floats always fall: straight at speed 2, drifting
        // right or left at 2.5, and straight at 3.
        fc.AllMoveMode = new[] { Move(0, 2), Move(0.2f, 2.5f), Move(-0.2f, 2.5f), Move(0, 3) };

        GameObject drag = Make("Drag");
        ItemControl ic = drag.AddComponent<ItemControl>();
        ic.Content = Make("DragContent", drag);
        // The drag area stays hidden until a drag round begins.
        ic.Content.SetActive(false);
        ic.ALLSprite = items;
        ic.ItemSpeed = 50;
        // Items sits at local (0, 1) under parents at the origin, so the target item starts at
        // world (0, 1), where the tests press to pick it up.
        ic.AllItem = Make("Items", ic.Content, 0, 1).transform;
        ic.TargetObj = Make("Item", ic.AllItem.gameObject);
        ic.TargetItem = ic.TargetObj.AddComponent<Item>();
        // This takes items[0], so the data must hold at least one entry or this line throws.
        ic.TargetItem.MySprite = Draw(ic.TargetObj, items[0]);
        ic.TargetObj.AddComponent<PolygonCollider2D>().isTrigger = true;
        Rubbish[] bins = new Rubbish[4];
        for (int a = 0; a < bins.Length; a++)
        {
            // The index is cast to RubbishType, so the enum's first four values map to bins 0 to 3
            // in order.
            RubbishType type = (RubbishType)a;
            // x = -2.1 + 1.4a puts the bins at -2.1, -0.7, 0.7 and 2.1 on y = -3. Each bin is 1.2
            // wide, so neighbours are 0.2 apart.
            GameObject bin = Make(type.ToString(), ic.Content, -2.1f + 1.4f * a, -3);
            bins[a] = bin.AddComponent<Rubbish>();
            bins[a].MyRubbish = type;
            bins[a].MySprite = Draw(bin, Blank(type + "桶", 1.2f));
            bin.AddComponent<PolygonCollider2D>().isTrigger = true;
            // The verdict marker sits 0.9 above its bin with no sprite and stays hidden until a
            // drop sets one.
            bins[a].VerdictSprite = Draw(Make("Verdict", bin, 0, 0.9f), null);
            bins[a].VerdictSprite.enabled = false;
            bins[a].TrueSprite = Blank("对", 0.5f);
            bins[a].FalseSprite = Blank("错", 0.5f);
        }

        GameObject itemPre = Make("FieldItem");
        // Field items carry this tag, and it is the only thing that tells them apart from the drag
        // item, which also has an Item component.
        itemPre.tag = RangeItemControl.PlayerTag;
        Item pre = itemPre.AddComponent<Item>();
        pre.MySprite = Draw(itemPre, null);
        GameObject detection = Make("Detection", itemPre);
        detection.layer = 8;
        // The detection collider is a 3D BoxCollider on its own child, kept on layer 8.
        pre.detection = detection.AddComponent<BoxCollider>();
        Engine.Prefab(itemPre);
        GameObject field = Make("Field");
        RangeItemControl ric = field.AddComponent<RangeItemControl>();
        ric.Content = Make("FieldContent", field);
        ric.Content.SetActive(false);
        ric.ItemPre = itemPre;
        ric.AllItem = Make("FieldItems", ric.Content).transform;
        // These corners bound a field 5 wide and 7 tall, from (-2.5, -3.5) to (2.5, 3.5). The
        // tests check that panning never takes the items past UpRight's x.
        ric.ScopePs = new[] { Make("DownLeft", ric.Content, -2.5f, -3.5f).transform, Make("UpRight", ric.Content, 2.5f, 3.5f).transform };
        ric.WidthGrid = 5;
        ric.HighGrid = 6;
        ric.RunSpeed = 10;
        // The mask is derived from the child's layer: 1 << 8 is 256, so only layer-8 detection
        // colliders match. Change the layer and the mask follows.
        ric.DetectionLayer = 1 << detection.layer;

        GameObject homepage = Make("Homepage");
        HomepageUI hp = homepage.AddComponent<HomepageUI>();
        hp.MyType = WindowType.Homepage;
        hp.Content = Make("HomeContent", homepage);
        Label("Title", hp.Content, "垃圾分类");
        Label("DragMode", hp.Content, "拖拽模式 [click HomepageUI.BeginButton 0]");
        Label("FieldMode", hp.Content, "寻找模式 [click HomepageUI.BeginButton 1]");
        Label("HelpButton", hp.Content, "帮助 [click HomepageUI.OpenHelp]");
        Label("PreviewButton", hp.Content, "图鉴 [click HomepageUI.PreviewButton]");
        hp.HelpOBJ = Make("Help", hp.Content);
        Label("HelpText", hp.HelpOBJ, "拖拽模式：把物品拖进它的垃圾桶。寻找模式：点出场地里每一件所求类型的物品，按住拖动可移动场地。");
        Label("CloseHelp", hp.HelpOBJ, "关闭 [click HomepageUI.CloseHelp]");
        GameObject preview = Make("Preview");
        PreviewUI pu = preview.AddComponent<PreviewUI>();
        pu.Content = Make("PreviewContent", preview);
        pu.Content.SetActive(false);
        // One preview page per RubbishType name, in enum order, so page 0 is the first type.
        pu.AllPreview = Enum.GetNames(typeof(RubbishType)).Select(n => Blank(n + "图鉴", 5)).ToList();
        pu.ShowImage = Make("Picture", pu.Content).AddComponent<Image>();
        pu.ShowImage.sprite = pu.AllPreview[0];
        // One label carries all three page commands: back a page, forward a page, and return.
        Label("Pages", pu.Content, "[click PreviewUI.ChangeButton -1] [click PreviewUI.ChangeButton 1] 返回 [click PreviewUI.BackButton]");

        GameObject inPlay = Make("InPlay");
        InPlayUI ip = inPlay.AddComponent<InPlayUI>();
        ip.MyType = WindowType.InPlay;
        ip.Content = Make("InPlayContent", inPlay);
        ip.MessageText = Label("Message", ip.Content, "");
        inPlay.AddComponent<ScoreUI>().ScoreText = Label("Score", ip.Content, "0");
        TimeUI tu = inPlay.AddComponent<TimeUI>();
        tu.TimeText = Label("Time", ip.Content, "");
        tu.MaxTime = 60;
        tu.AddSeconds = 2;
        tu.MinusSeconds = 5;
        BloodUI bu = inPlay.AddComponent<BloodUI>();
        bu.BloodText = Label("Lives", ip.Content, "");
        // The lives label doubles as BloodUI's content, so hiding the content hides only that
        // text.
        bu.Content = bu.BloodText.gameObject;
        bu.MaxBlood = 3;
        inPlay.AddComponent<SkipUI>().Content = Label("Skip", ip.Content, "跳过 [click SkipUI.SkipButton]").gameObject;
        MistakeUI mu = inPlay.AddComponent<MistakeUI>();
        mu.MistakeText = Label("Mistake", ip.Content, "");
        mu.Content = mu.MistakeText.gameObject;
        // This home button is handed to SettingContent below rather than to a component here.
        GameObject mode2Home = Label("Mode2Home", ip.Content, "主页 [click InPlayUI.HomeButton]").gameObject;
        GameOverUI gu = inPlay.AddComponent<GameOverUI>();
        gu.Content = Make("GameOver", ip.Content);
        gu.Content.SetActive(false);
        Label("Over", gu.Content, "游戏结束");
        gu.MistakeText = Label("Mistakes", gu.Content, "");
        Label("Home", gu.Content, "主页 [click GameOverUI.HomeButton]");

        // Only the homepage and in-play windows are registered. The preview page is not.
        Make("Regulator").AddComponent<RegulatorUI>().AllWindow = new WindowUI[] { hp, ip };
        GameObject control = Make("GameControl");
        // The bins array is shared with GameControl, so FindRubbish can choose a bin by type.
        control.AddComponent<GameControl>().AllRubbish = bins;
        control.AddComponent<LoadData>();
        SettingContent st = control.AddComponent<SettingContent>();
        st.IC = ic;
        st.RIC = ric;
        st.mode2ToHomeButton = mode2Home;

        // Wake comes after every field above is set, so no component starts with a missing
        // reference.
        Engine.Wake();
        Engine.Frame(Player.Step);
    }

    private static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name);
        // A null parent leaves the object at the root. The position is local, so a child's x and y
        // are offsets from its parent.
        go.transform.parent = parent?.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    private static Text Label(string name, GameObject parent, string text)
    {
        // The label is a new child at its parent's origin.
        Text t = Make(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    private static SpriteRenderer Draw(GameObject go, Sprite sprite)
    {
        // A null sprite is allowed here; the field item prefab and the verdict markers start
        // empty.
        SpriteRenderer r = go.AddComponent<SpriteRenderer>();
        r.sprite = sprite;
        return r;
    }

    /// <summary>
    /// A square sprite, size by size units, named so that lookups by name work.
    /// </summary>
    private static Sprite Blank(string name, float size) => new Sprite(name, size, size);

    /// <summary>
    /// One clip per name, kept in the order given.
    /// </summary>
    private static List<AudioClip> Clips(params string[] names) => names.Select(n => new AudioClip(n)).ToList();

    private static MoveMode Move(float x, float speed) => new MoveMode { Direction = new Vector3(x, -1, 0), Speed = speed };
}
