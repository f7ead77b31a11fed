/*
 * A countdown driven by Time.deltaTime. While StartTimer is set, each TimeIsOver call subtracts
 * the frame time and returns true once 0.01 or less remains, until RestoreTimer refills it. It
 * must be polled once per frame.
 */
using UnityEngine;
public class Timer
{
    private float maxTime;
    public float NewTime;
    public bool StartTimer = true;

    public Timer()
    {
    }
    public Timer(float max,bool be=true)
    {
        StartTimer = be;
        maxTime = max;
        RestoreTimer();
    }
    public bool TimeIsOver()
    {
        if (StartTimer)
        {
            NewTime -= Time.deltaTime;
            if (NewTime <= 0.01)
            {
                return true;
            }
            return false;
        }
        return false;
    }
    public void RestoreTimer()
    {
        NewTime = maxTime;
    }
}
