using UnityEngine;
/// <summary>
/// Records the screen size in pixels at start; the target resolution is only set in the inspector.
/// </summary>
public class CameraControle : MonoBehaviour
{
    public Camera Ca;
    [Header("目标分辨率")]
    public Vector2 TargetPix;
    [Header("场景分辨率")]
    public Vector2 ScrenePix;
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
        ScrenePix.Set(Screen.width, Screen.height);
    }
}
