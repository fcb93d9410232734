using UnityEngine;

/// <summary>
/// Counts a duration of unscaled game time down while started. Pause keeps the time counted so far;
/// Reset stops it and starts the count again from zero.
/// </summary>
public class Stopwatch
{
    System.TimeSpan duration;
    float elapsed;
    float startedAt;
    bool isRunning;

    public Stopwatch(System.TimeSpan _duration)
    {
        duration = _duration;
    }

    public void Start()
    {
        if (!isRunning)
        {
            startedAt = Time.unscaledTime;
            isRunning = true;
        }
    }

    public void Pause()
    {
        if (isRunning)
        {
            elapsed += Time.unscaledTime - startedAt;
            isRunning = false;
        }
    }

    public void Reset()
    {
        elapsed = 0;
        isRunning = false;
    }

    public bool IsReached()
    {
        return GetElapsed() >= duration.TotalSeconds;
    }

    float GetElapsed()
    {
        if (isRunning)
        {
            return elapsed + Time.unscaledTime - startedAt;
        }
        return elapsed;
    }
}
