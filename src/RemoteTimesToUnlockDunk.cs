using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Waits in minutes before each next dunk unlocks, from remote key "TimesToUnlockDunk", e.g. "60,120,240.5".
/// </summary>
public class RemoteTimesToUnlockDunk
{
    private const string KEY = "TimesToUnlockDunk";

    public bool IsValid { get; private set; }
    public List<float> Data { get; private set; }

    public RemoteTimesToUnlockDunk()
    {
        IsValid = RemoteSettings.HasKey(KEY);
        Data = new List<float>();
        foreach (string part in RemoteSettings.GetString(KEY, "").Split(','))
        {
            float minutes;
            IsValid &= float.TryParse(part, NumberStyles.Float, CultureInfo.InvariantCulture, out minutes);
            Data.Add(minutes);
        }
    }
}
