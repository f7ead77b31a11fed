/*
 * A bin that tells ItemControl which bin the dragged item is over and shows a right or wrong mark.
 * While a collider stays in its trigger, it reports its RubbishType name and itself once, and on
 * exit it clears them. OpenVerdict shows the mark and starts a 0.2 s timer, after which Update
 * hides it again.
 */
using UnityEngine;

public class Rubbish : MonoBehaviour
{
    public SpriteRenderer MySprite;
    public RubbishType MyRubbish;
    public SpriteRenderer VerdictSprite;
    public Sprite TrueSprite, FalseSprite;
    public bool CanChange;

    private Timer closeTime = new Timer(0.2f);
    void Start()
    {

    }
    private void Update()
    {
        if (closeTime.TimeIsOver())
        {
            // Refills and stops the timer so the next OpenVerdict gets the full 0.2 s.
            closeTime.RestoreTimer();
            closeTime.StartTimer = false;
            CloseVerdict();
        }
    }
    private void OnTriggerStay2D(Collider2D it)
    {
        // CanChange makes the stay event report only once until the collider leaves.
        if (CanChange)
        {
            CanChange = false;
            ItemControl.Instance.SetData(MyRubbish.ToString(), this);
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (!CanChange)
        {
            CanChange = true;
            ItemControl.Instance.SetData("", null);
        }
    }
    public void OpenVerdict(bool b)
    {
        VerdictSprite.enabled = true;
        VerdictSprite.sprite = b ? TrueSprite : FalseSprite;

        closeTime.StartTimer = true;
    }

    public void CloseVerdict()
    {
        VerdictSprite.enabled = false;
    }

    public void RestData()
    {
        closeTime.StartTimer = false;
        CloseVerdict();
        CanChange = true;

    }
}
