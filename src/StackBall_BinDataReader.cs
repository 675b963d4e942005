using System.Linq;
using UnityEngine;
/// <summary>
/// 小球配置
/// </summary>
public class BallConfigData
{
    public string BallName;
    public string BallInfo;
}

/// <summary>
/// Reads the ball table Resources/BallConfig.txt once: after its header, one ball a line, the
/// first being ball 0, its columns split by a tab.
/// </summary>
public class StackBall_BinDataReader
{
    BallConfigData[] ballConfigs = Resources.Load<TextAsset>("BallConfig").text.Trim().Split('\n').Skip(1)
        .Select(line => line.Split('\t')).Select(cols => new BallConfigData { BallName = cols[0], BallInfo = cols[1].Trim() }).ToArray();

    public BallConfigData GetBallConfigData(int id)
    {
        return ballConfigs[id];
    }
}
