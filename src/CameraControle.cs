/*
 * Copies the current screen width and height into ScenePix when the scene starts; nothing here
 * reads TargetPix or Ca.
 */
using UnityEngine;
public class CameraControle : MonoBehaviour
{
    public Camera Ca;
    [Header("目标分辨率")]
    public Vector2 TargetPix;
    [Header("场景分辨率")]
    public Vector2 ScenePix;
    void Start()
    {
        GetScenePix();
    }

    // Update is called once per frame
    void Update()
    {

    }
    void GetScenePix()
    {
        ScenePix.Set(Screen.width, Screen.height);
    }
}
