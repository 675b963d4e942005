/*
 * On enable, works out offline earnings from the gap between GameDataCol.GetWorldTime() and
 * LastLiXianTime, shows them formatted, stamps LastExitTimeChou with the current time and saves.
 * Claiming flies imgGold from the pressed button to the main panel's money text and adds the
 * amount to coinsCount once the 0.7-second move ends.
 */
using DG.Tweening;
using welvabex;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 离线收益弹窗
/// Offline-earnings pop-up; pays once or, after a rewarded video, three times the offline
/// amount in coins.
/// </summary>
public class StackBall_LiXianPanel : MonoBehaviour
{
    public Button btnClose;
    public Button btnLingQu;
    public Button btnVideoSanBei;
    public Text txtMoney;
    public GameObject imgGold;//飞入金币图片
    /// <summary>
    /// Computed once per opening and shared by both claim paths.
    /// </summary>
    ulong moneyNum;
    StackBall_GameData data;

    void Awake()
    {
        btnClose.onClick.AddListener(CloseClick);
        btnLingQu.onClick.AddListener(LingQuClick);
        btnVideoSanBei.onClick.AddListener(BtnVideoSanBeiLingQu);
    }

    private void OnEnable()
    {
        data = Singleton<StackBall_DataManager>.Instance.data;
        imgGold.SetActive(false);
        btnLingQu.interactable = true;
        btnVideoSanBei.interactable = true;

        long liXianCount = GameDataCol.Instance.GetWorldTime() - System.Convert.ToInt64(GameDataCol.Instance.LastLiXianTime);
  
        // Seconds away from 1 to 3600 count as they are. Up to 3 hours counts as 90 minutes, up to
        // 24 hours as 6 hours, and anything longer as 12 hours; zero or a negative clock difference
        // counts as no time away.
        if (liXianCount <= 0 || liXianCount > 60 * 60)//离线时间无效或者大于1小时
        {
            // Example: 7200 seconds away falls in this band and becomes 5400, while 30000 falls in
            // the next band and becomes 21600.
            if (liXianCount > 60 * 60 && liXianCount <= 60 * 60 * 3)
            {
                liXianCount = 60 * 90;
            }
            else if (liXianCount > 3600 * 3 && liXianCount <= 60 * 60 * 24)
            {
                liXianCount = 60 * 60 * 6;
            }
            else if (liXianCount <= 0)
            {
                liXianCount = 0;
            }
            else
            {
                liXianCount = 60 * 60 * 12;
            }
        }
        // Coins = currentIncome × (1 + JiaSuBeiShu + IncomeBeiShu) × seconds × 0.2. Example: an
        // income of 10, both multipliers at 0 and 5400 seconds give 10 × 1 × 5400 × 0.2 = 10800.
        moneyNum = System.Convert.ToUInt64(System.Convert.ToUInt64(data.currentIncome) * (1 + data.JiaSuBeiShu + data.IncomeBeiShu) * liXianCount * 0.2f);

        txtMoney.text = Singleton<NumberCol>.Instance.NumberFormat(moneyNum);

        if (welvabex.LyAds.isAdReady(Singleton<Const>.Instance.AdList[13]) == true)
        {
            btnVideoSanBei.gameObject.SetActive(true);
        }
        else
        {
            btnVideoSanBei.gameObject.SetActive(false);
        }
        // Written on every opening whether or not anything is claimed, so closing without claiming
        // pays nothing for this period.
        data.LastExitTimeChou = GameDataCol.Instance.GetWorldTime() + "";
        Singleton<StackBall_DataManager>.Instance.SaveByJson();
    }

    void CloseClick()
    {
        AudioManager.Instance.PlaySound(21, 1f);
        this.gameObject.SetActive(false);
    }

    void GoldFly()
    {
    }

    void LingQuClick()
    {
        AudioManager.Instance.PlaySound(21, 1f);
        imgGold.SetActive(true);
        btnLingQu.interactable = false;
        btnVideoSanBei.interactable = false;
        imgGold.transform.position = btnLingQu.transform.position;

        AudioManager.Instance.PlaySound(18, 1f);
        imgGold.transform.DOMove(MonoSingleton<StackBall_MainPanel>.Instance.txtMoney.transform.position, 0.7f).SetEase(Ease.InOutCirc).OnComplete(() =>
        {
            // coinsCount is stored as a string, so it is parsed to ulong, increased and turned
            // back into text.
            data.coinsCount = (System.Convert.ToUInt64(data.coinsCount) + moneyNum) + "";
            Singleton<StackBall_DataManager>.Instance.SaveByJson();
            this.gameObject.SetActive(false);
        });
    }

    void BtnVideoSanBeiLingQu()
    {
        AudioManager.Instance.PlaySound(21, 1f);

        OpenAdResultCallback openResultCallback = isSucces =>
        {
            if (!isSucces)
            {
                welvabex.LyGames.showToast("暂无视频广告，请稍后再试");
            }
        };

        // Only a rewarded close pays; otherwise the buttons stay usable for the single claim or
        // another try.
        OnAdCloseCallback onClose = isReward =>
        {
            if (isReward)
            {
                imgGold.SetActive(true);
                btnLingQu.interactable = false;
                btnVideoSanBei.interactable = false;
                imgGold.transform.position = btnVideoSanBei.transform.position;
                AudioManager.Instance.PlaySound(18, 1f);
                imgGold.transform.DOMove(MonoSingleton<StackBall_MainPanel>.Instance.txtMoney.transform.position, 0.7f).SetEase(Ease.InOutCirc).OnComplete(() =>
                {
                    // The video pays moneyNum * 3, and both buttons were disabled before the
                    // flight so neither path can pay a second time.
                    data.coinsCount = (System.Convert.ToUInt64(data.coinsCount) + moneyNum * 3) + "";
                    Singleton<StackBall_DataManager>.Instance.SaveByJson();
                    this.gameObject.SetActive(false);
                });
            }
        };
        welvabex.LyAds.openAd(Singleton<Const>.Instance.AdList[13], openResultCallback, onClose);
    }
}
