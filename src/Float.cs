using UnityEngine;

/// <summary>
/// A floating item on the homepage. It moves by its mode and removes itself once below the screen.
/// </summary>
public class Float : MonoBehaviour
{
    public SpriteRenderer MySprite;
    private MoveMode myMode;

    public void SetData(MoveMode mode, Sprite sp)
    {
        myMode = mode;
        MySprite.sprite = sp;
    }

    void Update()
    {
        transform.position += myMode.Direction * myMode.Speed * Time.deltaTime;
        if (Camera.main.WorldToScreenPoint(transform.position).y < 0)
        {
            FloatControle.Instance.RemoveTheData(this);
            Destroy(gameObject);
        }
    }
}
