using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Timing probe: StopStatistics logs the time since StartStatistics of the same key when
/// AppConst.OpenTimeStatsSwith is on.
/// </summary>
public class StatisticsManager : Framework.Utils.Singleton<StatisticsManager>
{
    private Dictionary<string, float> m_dicStart = new Dictionary<string, float>();

    public void StartStatistics(string key)
    {
        m_dicStart[key] = Time.realtimeSinceStartup;
    }

    public void StopStatistics(string key)
    {
        float start;
        if (!m_dicStart.TryGetValue(key, out start))
        {
            return;
        }
        m_dicStart.Remove(key);
        if (AppConst.OpenTimeStatsSwith)
        {
            Debug.Log(key + ": " + (int)((Time.realtimeSinceStartup - start) * 1000) + " ms");
        }
    }
}
