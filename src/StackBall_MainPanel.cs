/*
 * Shows the saved coins in short form when it wakes, which needs txtMoney filled first, and shows
 * the player level's ball sprite on GetNewSkin.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 主界面
/// </summary>
public class StackBall_MainPanel : MonoSingleton<StackBall_MainPanel>
{
    public Text txtMoney;
    public Image imgBall;

    protected override void Init()
    {
        UptateInfo();
    }

    public void UptateInfo()
    {
        // A coinsCount of "10800" shows as 10.8K.
        txtMoney.text = Singleton<NumberCol>.Instance.NumberFormat(System.Convert.ToUInt64(Singleton<StackBall_DataManager>.Instance.data.coinsCount));
    }

    public void GetNewSkin()
    {
        imgBall.overrideSprite = Singleton<StackBall_ResManager>.Instance.LoadBallSprits()[Singleton<StackBall_DataManager>.Instance.data.currentPlayerLV];
    }

    protected override void UnInit()
    {
    }
}
