using System;

/// <summary>
/// Counts down to an end time.
/// </summary>
public class GenericTimer
{
    public DateTime EndTime;

    public double RemainingSeconds
    {
        get { return (EndTime - DateTime.Now).TotalSeconds; }
    }
}
