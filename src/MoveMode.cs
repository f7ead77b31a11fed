using UnityEngine;

/// <summary>
/// How a floating item moves: a direction and a speed, set in the scene.
/// </summary>
[System.Serializable]
public class MoveMode
{
    [Header("移动方向")]
    public Vector3 Direction;
    [Header("移动速度")]
    public float Speed;
}
