/*
 * Runs the drag-and-drop sorting mode. While CanWork is set, holding the left button eases
 * TargetObj toward the mouse unless the pointer is over UI. Releasing it judges the item against
 * the bin that a Rubbish trigger reported through SetData. A right drop plays sounds, marks the
 * bin, adds time and a point and draws a new item. A wrong drop records a Mistake, marks both
 * bins, takes a life and draws a new item. TargetObj then returns to its local origin.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class ItemControl : MonoBehaviour
{
    public static ItemControl Instance;
    public GameObject Content;
    public bool CanWork;
    public Text NameText;
    public List<Sprite> ALLSprite = new List<Sprite>();

    /// <summary>
    /// Index of the next GameOverUI.MistakeItemData slot; set back to 0 when the mode opens.
    /// </summary>
    private int mistakeID;
    public Transform AllItem;
    #region 输入数据
    public string TargetRu;
    private Rubbish targetRubbish;
    [Header("物品移动速度")]
    public float ItemSpeed;
    private Vector3 ItemPos;
    [Header("物品跟随")]
    public bool ItemFollow;
    private bool Up;
    [Header("目标物品")]
    public GameObject TargetObj;
    private Sprite TargetSp;
    private ItemData TargetID;
    public Item TargetItem;
    #endregion


    private void Awake()
    {
        Instance = this;
    }
    void Start()
    {

    }
    /// <summary>
    /// Shows or hides the mode's content. Opening also resets mistakes and the timer and draws the
    /// first item before input is read.
    /// </summary>
    public void OpenMode(bool b)
    {
        Content.SetActive(b);
        if (b)
        {
            mistakeID = 0;
            TimeUI.Instance.RestData(0, 0);
            ChangeTheItem();
        }
        CanWork = b;
    }

    void Update()
    {
        if (CanWork)
        {
            // GetMouseButton is true on every held frame, while GetMouseButtonUp is true only on
            // the release frame.
            ItemFollow = Input.GetMouseButton(0);
            Up = Input.GetMouseButtonUp(0);
            MoveItem();
            MouseUp();
        }
    }
    public void SetData(string s, Rubbish rb)
    {
        TargetRu = s;
        targetRubbish = rb;
    }

    public void MoveItem()
    {
        if (ItemFollow
            && !EventSystem.current.IsPointerOverGameObject())
        {
            ItemPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            ItemPos.z = 0;
            // Lerp covers ItemSpeed*deltaTime of the remaining gap each frame; for example, speed
            // 10 at 60 fps closes about a sixth.
            TargetObj.transform.position = Vector3.Lerp(TargetObj.transform.position, ItemPos, ItemSpeed * Time.deltaTime);
        }

    }
    void MouseUp()
    {
        if (Up)
        {
            // TargetRu holds the RubbishType name of the bin under the item, which is compared
            // with the item's 类型 string.
            if (TargetRu == TargetItem.MyData.类型)
            {
                SoundControl.Instance.PlaySource(Sound.放下);
                SoundControl.Instance.PlaySource(true);
            targetRubbish.OpenVerdict(true);
            TimeUI.Instance.AddTime();
            ScoreUI.Instance.AddScore(1);
            ChangeTheItem();
            }
            else if(TargetRu != "")
            {
                // Reached only when released over a wrong bin; a release over no bin just resets
                // the position.
                SoundControl.Instance.PlaySource(Sound.放下);
                #region 物品数据保存
                GameOverUI.MistakeItemData[mistakeID] = new Mistake(TargetItem.MySprite.sprite, TargetItem.MyData);
                mistakeID++;
                #endregion
                SoundControl.Instance.PlaySource(false);
                targetRubbish.OpenVerdict(false);
                // Also marks the bin matching the item's real type as correct.
                GameControl.Instance.FindRubbish(TargetItem.MyData.类型).OpenVerdict(true);
                BloodUI.Instance.MinusBlood();
                ChangeTheItem();

            }
            RestData();
        }



    }

    public void ChangeTheItem()
    {
        // Clears the bin target, so the new item has none until a Rubbish trigger sets one.
        TargetRu = "";
        TargetSp = GetSprite();
        // The sprite's name is the lookup key into the JSON data, so each sprite needs an entry
        // with that 名字.
        TargetID = LoadData.Instance.FindData(TargetSp.name);
        TargetItem.ChangeTheItemData(TargetID, TargetSp);
        InPlayUI.Instance.SetMessage(TargetID.名字);
    }

    public Sprite GetSprite()
    {
        return ALLSprite[UnityEngine.Random.Range(0, ALLSprite.Count)];
    }
    void RestData()
    {
        TargetObj.transform.localPosition = Vector3.zero;
    }


}
