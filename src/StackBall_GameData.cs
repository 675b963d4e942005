using System;
/// <summary>
/// The saved game; coins, income and the exit time are decimal strings.
/// </summary>
[Serializable]
public class StackBall_GameData
{
    public int diamondCount = 0;
    public string coinsCount = "0";
    public int currentLv = 1;
    public int maxScore = 0;
    public int currentPlayerLV = 0;
    public string currentIncome = "1";
    public string LastExitTimeChou = "0";//离线时的时间戳
    public float JiaSuBeiShu = 0;
    public float IncomeBeiShu = 0;
}
