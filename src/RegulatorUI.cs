using UnityEngine;

/// <summary>
/// Switches the windows; assigning MyType closes the others and opens the window of that type when the value changes.
/// </summary>
public class RegulatorUI : MonoBehaviour
{
    public static RegulatorUI Instance;
    [Header("所有窗口")]
    public WindowUI[] AllWindow;
    private WindowType myType;
    public WindowType MyType
    {
        get { return myType; }
        set { SetMyType(value); }
    }
    private void SetMyType(WindowType wt)
    {
        if (myType != wt)
        {
            myType = wt;
            ChangeWindow();
        }
    }
    private void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        // The homepage is the first type, so it opens here.
        ChangeWindow();
    }
    /// <summary>
    /// Closes first, so opening the chosen window comes last.
    /// </summary>
    private void ChangeWindow()
    {
        for (int a = 0; a < AllWindow.Length; a++)
        {
            if (AllWindow[a].MyType != myType)
            {
                AllWindow[a].Close();
            }
        }
        for (int a = 0; a < AllWindow.Length; a++)
        {
            if (AllWindow[a].MyType == myType)
            {
                AllWindow[a].Open();
            }
        }
    }
}
