using UnityEngine;

/// <summary>
/// Range of the random cap under which a new record reaches the best leaderboard; remote keys
/// "TopRecordLowerBound"/"TopRecordUpperBound", else fixed bounds.
/// </summary>
public class TopRecordBounds
{
    private const int DEFAULT_LOWER_BOUND = 100;
    private const int DEFAULT_UPPER_BOUND = 200;

    public int LowerBound { get; private set; }
    public int UpperBound { get; private set; }

    public TopRecordBounds()
    {
        LowerBound = RemoteSettings.GetInt("TopRecordLowerBound", DEFAULT_LOWER_BOUND);
        UpperBound = RemoteSettings.GetInt("TopRecordUpperBound", DEFAULT_UPPER_BOUND);
    }
}
