/*
 * Snapshot of a wrongly sorted item: its sprite plus a fresh copy of its ItemData, so the record
 * shares no data object with the item.
 */
using UnityEngine;

public class Mistake
{
    public ItemData MyData;
    public Sprite MySP;
    public Mistake(Sprite sp, ItemData tar)
    {
        MySP = sp;
        SetData(tar);
    }
    private void SetData(ItemData tar)
    {
        MyData = new ItemData();
        MyData.名字 = tar.名字;
        MyData.描述 = tar.描述;
        MyData.类型 = tar.类型;
    }
}
