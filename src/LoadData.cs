/*
 * Loads the item table at start. The text resource named by AllString.OcName is parsed with
 * LitJson as an array of objects, and each object's 名字, 类型 and 描述 become an ItemData in AllData.
 * FindData later looks entries up by 名字.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

/// <summary>
/// Json数据
/// </summary>
[System.Serializable]
public class ItemData
{
    public string 名字;
    public string 类型;
    public string 描述;
}

public class LoadData : MonoBehaviour
{
    public static LoadData Instance;
    public List<ItemData> AllData = new List<ItemData>();
    private void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        Load();
    }

    void Update()
    {

    }
    void Load()
    {
        // Resources.Load yields a TextAsset whose ToString is its text; each array element needs
        // all three keys.
        JsonData js = JsonMapper.ToObject(Resources.Load(AllString.OcName).ToString());
        for (int a = 0; a < js.Count; a++)
        {
            ItemData data = new ItemData();
            data.名字 = js[a]["名字"].ToString();
            data.类型 = js[a]["类型"].ToString();
            data.描述 = js[a]["描述"].ToString();
            AllData.Add(data);
        }
    }

    public ItemData FindData(string _name)
    {
        for (int a = 0; a < AllData.Count; a++)
        {
            if (AllData[a].名字 == _name)
            {
                return AllData[a];
            }
        }
        // A missing name logs an error and returns null; with duplicate names the first match
        // wins.
        Debug.LogError("没有找到:" + _name);
        return null;
    }
}
