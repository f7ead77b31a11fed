/*
 * Spawns falling floats while work is on. Every second a float is cloned from FloatPre under
 * AllFloat at a random x and y 9, given a random MoveMode and a random sprite from ItemControl,
 * and tracked in allClone. Switching CanWork off destroys every tracked float, and RemoveTheData
 * lets a caller drop one from tracking.
 */
using System.Collections.Generic;
using UnityEngine;

public class FloatControle : MonoBehaviour
{
    public static FloatControle Instance;
    private bool canWork = true;
    public bool CanWork
    {
        get { return canWork; }
        set { SetCanWork(value); }
    }
    /// <summary>
    /// Turning work off destroys all spawned floats; turning it on only resumes spawning, with the
    /// timer keeping whatever time it had left.
    /// </summary>
    private void SetCanWork(bool b)
    {
        canWork = b;
        if (!canWork)
        {
            ClearData();
        }
    }
    private readonly float minX = -2.8f, maxX = 2.8f, theY = 9;
    private Vector3 clonePos;
    public Transform AllFloat;
    public GameObject FloatPre;

    private List<Float> allClone = new List<Float>();

    /// <summary>
    /// One-second countdown; Update restarts it after each spawn, so about one float appears per
    /// second.
    /// </summary>
    private Timer timer = new Timer(1);

    private Float cloneFloat;
    public MoveMode[] AllMoveMode = new MoveMode[4];

    private void Awake()
    {
        Instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (canWork)
        {
            if (timer.TimeIsOver())
            {
                CloneFloat();
                timer.RestoreTimer();
            }
        }
    }



    void CloneFloat()
    {
        // Float Random.Range includes both ends, so x lies in [-2.8, 2.8]; z stays 0.
        clonePos.Set(Random.Range(minX, maxX), theY, 0);
        cloneFloat = Instantiate(FloatPre, clonePos, FloatPre.transform.rotation, AllFloat).GetComponent<Float>();
        // Integer Random.Range excludes the length, so any AllMoveMode entry can be picked and
        // every slot needs a value.
        cloneFloat.SetData(AllMoveMode[Random.Range(0, AllMoveMode.Length)], ItemControl.Instance.GetSprite());
        allClone.Add(cloneFloat);
    }
    public void ClearData()
    {

        for (int a = 0; a < allClone.Count; a++)
        {
            // Destroy takes effect at frame end; the list is cleared right after, so no reference
            // to a dying float is kept.
            Destroy(allClone[a].gameObject);
        }
        allClone.Clear();
    }

    /// <summary>
    /// Stops tracking without destroying, so a later ClearData no longer touches this float.
    /// </summary>
    public void RemoveTheData(Float tar)
    {
        allClone.Remove(tar);
    }
}
