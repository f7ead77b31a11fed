/*
 * Pages through the AllPreview sprites. NowID's setter wraps the index and shows that sprite,
 * ChangeButton steps it by the button's value, and BackButton hides the panel and resumes float
 * spawning.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class PreviewUI : MonoBehaviour
{
    public static PreviewUI Instance;
    public GameObject Content;
    public List<Sprite> AllPreview = new List<Sprite>();
    public Image ShowImage;

    private int nowID;
    public int NowID
    {
        get { return nowID; }
        set { SetID(value); }
    }

    private int maxID;
    private void SetID(int i)
    {
        nowID = i;
        // Any index at or past the end becomes 0 and any negative one the last; with 5 sprites, 5
        // gives 0 and -1 gives 4.
        if (nowID >= maxID)
        {
            nowID = 0;
        }
        else if (nowID < 0)
        {
            nowID = maxID - 1;
        }
        ShowImage.sprite = AllPreview[nowID];

    }

    private void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        // maxID is only known from Start, so NowID must not be set before then.
        maxID = AllPreview.Count;
    }
    public void Open()
    {
        Content.SetActive(true);
    }
    public void BackButton()
    {
        SoundControl.Instance.PlaySource(Sound.按键);
        FloatControle.Instance.CanWork = true;
        Content.SetActive(false);
    }
    public void ChangeButton(int id)
    {
        SoundControl.Instance.PlaySource(Sound.按键);
        NowID += id;
    }
    public void RestData()
    {
        NowID = 0;
    }
}
