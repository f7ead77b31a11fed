/*
 * Runs the search mode. It scatters one item per cell of a WidthGrid by HighGrid grid between the
 * two ScopePs corners, then picks a target type and a count. Dragging sets where the AllItem field
 * should go, and after release the field eases there or is pulled back when outside the bounds. A
 * release within 0.2 s is a tap that raycasts for an item. The right type lowers the count and
 * adds time and score; a wrong one costs time and records a Mistake. A count of zero rebuilds the
 * field.
 */
using System.Collections.Generic;
using UnityEngine;

public class RangeItemControl : MonoBehaviour
{
    public const string PlayerTag = "Player", Separator = ":";
    public static RangeItemControl Instance;
    public GameObject Content;
    public bool CanWork;
    [Header("查找垃圾")]
    public RubbishType FindRT;
    public int OverNum;
    public GameObject ItemPre;
    public Transform AllItem;
    public Transform[] ScopePs = new Transform[2];
    public int WidthGrid, HighGrid;
    public Vector2 interval;
    private Vector2 halfInterval;
    private Vector2 BeginPos;
    private Vector3 DownLeft;
    private Vector3 UpRight;
    /// <summary>
    /// Spawned items grouped by their 类型 string, so RestData can see how many of each type exist.
    /// </summary>
    private Dictionary<string, List<Item>> AllCloneItem = new Dictionary<string, List<Item>>();
    private Vector3 clonePos;
    private float rX, rY;
    private Item cloneItem;
    private PolygonCollider2D clonePC;


    private Sprite TargetSp;
    private ItemData TargetID;
    private bool mouseDown, mouseUp;

    /// <summary>
    /// A press held longer than 0.2 s counts as a drag rather than a tap.
    /// </summary>
    private Timer downTimer = new Timer(0.2f);
    private Vector3 recordPos;
    private Vector3 nowPos;
    public float RunSpeed;
    private float runSpeed;
    private bool changeSpeed;
    private bool lookRecord;
    [Header("场景射线检测")]
    public LayerMask DetectionLayer;
    private Item detectionItem;

    private int mistakeID;

    Ray ray;
    RaycastHit raycastHit;
    bool outTime;
    private void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        ray.origin = Camera.main.transform .position;
    }
    public void OpenMode(bool b)
    {
        CanWork = b;
        Content.SetActive(b);
        // Recomputed on every open, so the grid follows where the ScopePs markers are now.
        GetInterval();
        if (b)
        {
            mistakeID = 0;
            RestData();
        }
    }
    void Update()
    {
        if (CanWork)
        {
            mouseDown = Input.GetMouseButton(0);
            mouseUp = Input.GetMouseButtonUp(0);
            MoveAllItem();
        }
    }
    private void MoveAllItem()
    {
        if (mouseDown)
        {
            // downTimer only ticks on held frames, so outTime marks a press held past the limit.
            if (downTimer.TimeIsOver())
            {
                outTime = true;
            }
            // On the first held frame, stores field minus pointer so the field keeps its offset
            // instead of jumping to the cursor.
            if (!lookRecord)
            {
                changeSpeed = false;
                lookRecord = true;
                recordPos = AllItem.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);
                recordPos.z = 0;
                runSpeed = RunSpeed;
            }
            // For example, a field at (1,0) grabbed with the pointer at (0,0) stores (1,0); the
            // pointer then at (2,0) targets (3,0).
            nowPos = Camera.main.ScreenToWorldPoint(Input.mousePosition) + recordPos;
            nowPos.z = 0;
        }

        if (mouseUp)
        {
            // Only a short press picks an item; the timer and flags reset on every release.
            if (!outTime)
            {
                DetectionItem();
            }
            downTimer.RestoreTimer();
            outTime = false;
            lookRecord = false;
            changeSpeed = true;
        }

        // The field moves only after release, since the first held frame clears changeSpeed. Each
        // frame speed then loses 5 percent (10, 9.5, 9.025 and so on) and stops at 0.1 or below.
        if (changeSpeed)
        {
            runSpeed = Mathf.Lerp(runSpeed, 0, 0.05f);
            if (runSpeed <= 0.1f)
            {
                changeSpeed = false;
                runSpeed = 0;
            }
            if (OutTheMatrix(AllItem.position))
            {
                // Outside the bounds speed is cut to a third each frame and the field is lerped
                // toward the negative of its position, which is its mirror through the origin.
                runSpeed /= 3;
                AllItem.position = Vector3.Lerp(AllItem.position, Vector3.zero - AllItem.position, runSpeed * Time.deltaTime);
                if (!OutTheMatrix(AllItem.position))
                {
                    // Once back inside, the current spot becomes the target so later frames don't
                    // pull it back out.
                    nowPos = AllItem.position;
                }
            }
            else
            {
                AllItem.position = Vector3.Lerp(AllItem.position, nowPos, runSpeed * Time.deltaTime);
            }
        }
    }

    private void DetectionItem()
    {
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        if (Physics.Raycast(ray, out raycastHit, 15, DetectionLayer))
        {
            // The hit collider sits on a child of the item, so the Item is read from its parent.
            detectionItem = raycastHit.collider.transform.parent.GetComponent<Item>();
            // Compares FindRT's enum name with the item's 类型 string.
            if (FindRT.ToString() == detectionItem.MyData.类型)
            {
                SoundControl.Instance.PlaySource(true);
                ChangeNum(-1);
                TimeUI.Instance.AddTime();
                ScoreUI.Instance.AddScore(1);
            }
            else
            {
                SoundControl.Instance.PlaySource(false);
                TimeUI.Instance.MinusTime();
                #region 物品数据保存
                // A wrong tap fills the next MistakeItemData slot and shows the mistake panel.
                GameOverUI.MistakeItemData[mistakeID] = new Mistake(detectionItem.MySprite.sprite, detectionItem.MyData);
                MistakeUI.Instance.ShowMistake();
                mistakeID++;
                #endregion
            }
            // Right or wrong, the tapped item leaves its type list and is destroyed.
            RemoveTheData(detectionItem);
            detectionItem = null;
        }
    }

    /// <summary>
    /// 随机垃圾
    /// </summary>
    public void Change()
    {
        FindRT = (RubbishType)Random.Range(0, 4);
    }

    private void GetInterval()
    {
        // Cell size is the corner span divided by the grid count; for example, corners at x -4 and
        // 4 with WidthGrid 8 give 1 unit. OutTheMatrix likewise treats ScopePs[0] as the
        // lower-left corner and ScopePs[1] as the upper-right.
        interval.Set((-ScopePs[0].position.x + ScopePs[1].position.x) / WidthGrid, (-ScopePs[0].position.y + ScopePs[1].position.y) / HighGrid);
        BeginPos = ScopePs[0].position;
        halfInterval.Set(interval.x / 2, interval.y / 2);
    }

    private void CloneOBJ()
    {
        for (int a = 0; a < WidthGrid; a++)
        {
            for (int i = 0; i < HighGrid; i++)
            {
                DownLeft.Set(BeginPos.x + a * interval.x, BeginPos.y + i * interval.y, 0);
                UpRight.Set(BeginPos.x + (a + 1) * interval.x, BeginPos.y + (i + 1) * interval.y, 0);


                // Centres the item in its cell with a jitter of up to 80 percent of half a cell; a
                // 1-wide cell from x 0 gives x in [0.1, 0.9].
                rX = DownLeft.x + halfInterval.x + Random.Range(-halfInterval.x, halfInterval.x) * 0.8f;
                rY = DownLeft.y + halfInterval.y + Random.Range(-halfInterval.y, halfInterval.y) * 0.8f;

                clonePos.Set(rX, rY, 0);
                cloneItem = Instantiate(ItemPre, clonePos, ItemPre.transform.rotation, AllItem).GetComponent<Item>();
                TargetSp = ItemControl.Instance.GetSprite();
                TargetID = LoadData.Instance.FindData(TargetSp.name);
                // true gives each spawned item a trigger PolygonCollider2D.
                cloneItem.ChangeTheItemData(TargetID, TargetSp, true);
                cloneItem.name = TargetSp.name;

                AddData(cloneItem);
            }
        }

    }

    #region 属性设置
    /// <summary>
    /// 设置目标垃圾数量
    /// </summary>
    /// <param name="num"> 当目标数量 </param>
    void ChangeNum(int num)
    {
        OverNum += num;
        // Zero or below clears the level and rebuilds the field with a new target and count, which
        // ChangeUI then shows.
        if (OverNum <= 0)
        {
            Debug.Log("过关");
            RestData();
        }
        ChangeUI();

    }
    void ChangeUI()
    {
        // Shows the target type's name, the Separator colon and the remaining count.
        InPlayUI.Instance.SetMessage(FindRT.ToString() + Separator + OverNum);
    }
    /// <summary>
    /// 保存本次生成的数据
    /// </summary>
    /// <param name="tar">存储对象</param>
    void AddData(Item tar)
    {
        // A type's list is created when its first item arrives.
        if (AllCloneItem.ContainsKey(tar.MyData.类型))
        {
            AllCloneItem[tar.MyData.类型].Add(tar);
        }
        else
        {
            List<Item> ls = new List<Item>();
            ls.Add(tar);
            AllCloneItem.Add(tar.MyData.类型, ls);
        }
    }
    /// <summary>
    /// True when x or y lies outside the box spanned by the two ScopePs corners; z is ignored.
    /// </summary>
    bool OutTheMatrix(Vector3 tar)
    {
        if (tar.x < ScopePs[0].position.x)
        {
            return true;
        }
        if (tar.x > ScopePs[1].position.x)
        {
            return true;
        }
        if (tar.y < ScopePs[0].position.y)
        {
            return true;
        }
        if (tar.y > ScopePs[1].position.y)
        {
            return true;
        }

        return false;
    }

    #endregion
    public void RemoveTheData(Item tar)
    {
        // The type's list exists for any item added through AddData.
        AllCloneItem[tar.MyData.类型].Remove(tar);
        Destroy(tar.gameObject);
    }
    public void ClearData()
    {
        // Lists are emptied but their keys stay, which is why RestData also checks for a zero
        // count.
        foreach (List<Item> ts in AllCloneItem.Values)
        {
            for (int a = 0; a < ts.Count; a++)
            {
                Destroy(ts[a].gameObject);
            }
            ts.Clear();
        }
    }

    /// <summary>
    /// Resets motion state and the timer, rebuilds the field at the origin, then picks the target
    /// and count.
    /// </summary>
    private void RestData()
    {
        changeSpeed = false;
        outTime = false;
        lookRecord = false;
        runSpeed = 0;
        TimeUI.Instance.RestData(0, 0);
        ClearData();
        AllItem.position = Vector3.zero;
        CloneOBJ();
        // The target is picked again until its type has items in this field.
        do
        {
            FindRT = (RubbishType)Random.Range(0, 4);
        }
        while (!AllCloneItem.ContainsKey(FindRT.ToString()) || AllCloneItem[FindRT.ToString()].Count == 0);
        // Asks for between 5 and count minus one items, since the upper bound is excluded, or all
        // of them when there are 5 or fewer.
        OverNum = AllCloneItem[FindRT.ToString()].Count > 5 ? Random.Range(5, AllCloneItem[FindRT.ToString()].Count) : AllCloneItem[FindRT.ToString()].Count;
        ChangeUI();
    }



}
