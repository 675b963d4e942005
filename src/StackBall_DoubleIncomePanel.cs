/*
 * Both purchase paths write into GameDataCol: they set IncomeBeiShu_XianShi to 1, hide ufoBtn,
 * refresh StackBall_MainPanel through UptateInfo and deactivate this panel. The diamond path
 * extends the stored end, while the video path restarts it from the current GetTimeChuo() value.
 * The video button is offered only when AdList[6] reports ready at the moment the panel is
 * enabled.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 双倍收益
/// Pays 20 diamonds or plays a video ad to set the double-income end time, 60 seconds per
/// purchase.
/// </summary>
public class StackBall_DoubleIncomePanel : MonoBehaviour
{
    public Button accelerateByDia;
    public Button accelerateByVideo;
    public Button closeBtn;
    public GameObject ufoBtn;
    StackBall_GameData data;
    Timers.Timer timer;

    /// <summary>
    /// Neither time nor isExecute is read by this panel.
    /// </summary>
    float time = 60f;
    bool isExecute = true;
    void Awake()
    {
        accelerateByDia.onClick.AddListener(AccelerateByDiaClick);
        accelerateByVideo.onClick.AddListener(AccelerateByVideoClick);
        closeBtn.onClick.AddListener(ClosePanel);
    }

    private void OnEnable()
    {
        data = Singleton<StackBall_DataManager>.Instance.data;
        isExecute = true;

        // Readiness is checked only on enable; if the ad becomes ready while the panel stays open,
        // the button stays hidden until the next opening.
        if (welvabex.LyAds.isAdReady(Singleton<Const>.Instance.AdList[6]) == true)
        {
            accelerateByVideo.gameObject.SetActive(true);
        }
        else
        {
            accelerateByVideo.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 钻石加速1分钟
    /// </summary>
    void AccelerateByDiaClick()
    {
        AudioManager.Instance.PlaySound(21, 1f);
        if (data.diamondCount >= 20)
        {
            data.diamondCount -= 20;
            // When IncomeBeiShu_XianShi is 0, the end becomes GetTimeChuo() + 60; otherwise 60 is
            // added to the stored ShouYiEndTime. Example: with GetTimeChuo() at 1000 and the flag
            // at 0, the end becomes 1060, and a second purchase makes it 1120.
            if (GameDataCol.Instance.IncomeBeiShu_XianShi == 0)
            {
                GameDataCol.Instance.ShouYiEndTime = GameDataCol.Instance.GetTimeChuo() + 60;
            }
            else
            {
                GameDataCol.Instance.ShouYiEndTime += 60;
            }

            GameDataCol.Instance.IncomeBeiShu_XianShi = 1;
            Singleton<StackBall_DataManager>.Instance.SaveByJson();
            ufoBtn.SetActive(false);
            MonoSingleton<StackBall_MainPanel>.Instance.UptateInfo();
            this.gameObject.SetActive(false);
        }
        else
        {
            PathologicalGames.PoolManager.Pools["Tips"].Spawn("Tip").GetComponent<UITipCol>().TxtInfo(1);//钻石不足
        }
    }

    /// <summary>
    /// 视频加速1分钟
    /// </summary>
    void AccelerateByVideoClick()
    {
        AudioManager.Instance.PlaySound(21, 1f);
        welvabex.OpenAdResultCallback openResultCallback = isSuccess =>
        {
            if (isSuccess)
            {
                AudioManager.Instance.ChangeMusicVolume(0);
            }
            else
            {
                welvabex.LyGames.showToast("暂无视频广告，请稍后再试");
            }
        };

        // The reward is granted only in the close callback with isRewarded set; a successful open
        // just mutes music, and every close restores it.
        welvabex.OnAdCloseCallback onClose = isRewarded =>
        {
            AudioManager.Instance.ChangeMusicVolume(1);
            // Unlike the diamond path, a rewarded close always restarts the end from GetTimeChuo()
            // + 60, which replaces any remaining time, and this path neither charges diamonds nor
            // calls SaveByJson.
            if (isRewarded)
            {
                //视频播放成功后，可以获得双倍收益1分钟  
                GameDataCol.Instance.ShouYiEndTime = GameDataCol.Instance.GetTimeChuo() + 60;
                GameDataCol.Instance.IncomeBeiShu_XianShi = 1;
                ufoBtn.SetActive(false);
                MonoSingleton<StackBall_MainPanel>.Instance.UptateInfo();
                this.gameObject.SetActive(false);
            }
        };
        welvabex.LyAds.openAd(Singleton<Const>.Instance.AdList[6], openResultCallback, onClose);
    }

    void ClosePanel()
    {
        AudioManager.Instance.PlaySound(21, 1f);
        this.gameObject.SetActive(false);
    }
}
