using System;
/// <summary>
/// The double-income boost, not saved, and the clock.
/// </summary>
public class GameDataCol : Singleton<GameDataCol>
{
    public int IncomeBeiShu_XianShi;//双倍收益倍数
    public long ShouYiEndTime;//双倍收益结束时间

    /// <summary>
    /// The exit time that StackBall_LiXianPanel saves as LastExitTimeChou.
    /// </summary>
    public string LastLiXianTime
    {
        get { return Singleton<StackBall_DataManager>.Instance.data.LastExitTimeChou; }
    }

    public long GetTimeChuo()
    {
        return GetWorldTime();
    }

    public long GetWorldTime()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }
}
