/*
 * A sprite item whose image and data are set through ChangeTheItemData. It can be given a trigger
 * PolygonCollider2D. When such a trigger touches a Player-tagged object with a larger sprite, the
 * item is removed from RangeItemControl and destroyed; otherwise it shifts down and left.
 */
using UnityEngine;

public class Item : MonoBehaviour
{
    public ItemData MyData = new ItemData();
    [Header("自己精灵")]
    public SpriteRenderer MySprite;
    [Header("3D触发器")]
    public BoxCollider detection;

    private Collider2D myPc2D;

    private void Awake()
    {

    }
    void Start()
    {
        if (detection != null)
        {
            // Fits the 3D trigger to the sprite bounds with a thin 0.2 depth, using the sprite set
            // before Start runs.
            detection.size = new Vector3(MySprite.sprite.bounds.size.x, MySprite.sprite.bounds.size.y, 0.2f);
        }
    }

    public void ChangeTheItemData(ItemData id, Sprite sp, bool pc = false)
    {
        MySprite.sprite = sp;
        if (pc)
        {
            myPc2D = gameObject.AddComponent<PolygonCollider2D>();
            myPc2D.isTrigger = true;
        }


        // Copies the fields rather than keeping id, so edits to this item's data leave the
        // LoadData entry unchanged.
        MyData.名字 = id.名字;
        MyData.类型 = id.类型;
        MyData.描述 = id.描述;
    }
    private void OnTriggerEnter2D(Collider2D it)
    {
        if (it.CompareTag(RangeItemControl.PlayerTag))
        {
            // Compares the diagonal lengths of both sprites' bounds; the other object must carry
            // an Item.
            if (it.GetComponent<Item>().MySprite.sprite.bounds.size.magnitude > MySprite.sprite.bounds.size.magnitude)
            {
                RangeItemControl.Instance.RemoveTheData(this);
                Destroy(gameObject);
            }
            else
            {
                // Vector3.one / 4 moves the item 0.25 down, left and back on each axis.
                transform.position -= Vector3.one / 4;
            }
        }

    }
}
