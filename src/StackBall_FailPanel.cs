/*
 * Fail screen that shows the reached level and turns the game panel's level progress into 0, 1 or
 * 2 diamonds. It pays them either once or, after the rewarded video at AdList[4], tripled. Both
 * payouts fly imgDiamond from the pressed button to the game panel's diamond text, add the
 * diamonds, save and then restart through StackBall_GameManager.OnReStartGame(EndGameType.Fail).
 * It reads StackBall_GamePanel's imgLvSld, so that slider must still hold the run's progress when
 * this panel opens. Opening may also show the ad at AdList[2].
 */
using DG.Tweening;
using welvabex;
using UnityEngine;
using UnityEngine.UI;
public class StackBall_FailPanel : MonoSingleton<StackBall_FailPanel>
{
    public Text txtCurrentLv1;
    public Text txtCurrentLv2;
    public Text txtNextLv;
    public Text txtGetDiamond;
    public Text txtGetDiamond2;
    public Image imgLvSld;
    public Button btnSanBei;
    public Button btnLingQu;
    public Button helpBtn;
    public Transform imgLightBg;
    public Transform imgDiamond;
    StackBall_GameData data;
    public int getDiamondCount = 0;
    /// <summary>
    /// Holds 0, 1 and 2, and only one entry equals 1, so a uniform pick opens the AdList[2] ad with
    /// one chance in three on each opening.
    /// </summary>
    int[] adsCount = new int[] { 0, 1, 2};
    private void OnEnable()
    {
        btnLingQu.interactable = true;
        btnSanBei.interactable = true;
        data = Singleton<StackBall_DataManager>.Instance.data;
        txtCurrentLv1.text = data.currentLv + "";
        txtCurrentLv2.text = data.currentLv + "";
        txtNextLv.text = (data.currentLv + 1) + "";
        // Copies the game panel's fill so this slider shows the same progress the run reached.
        imgLvSld.fillAmount = MonoSingleton<StackBall_GamePanel>.Instance.imgLvSld.fillAmount;
        // Up to 0.33 gives 0, above 0.33 up to 0.66 gives 1, and anything higher gives 2. For
        // example, a fill of 0.5 pays 1 diamond, or 3 after the video.
        if (MonoSingleton<StackBall_GamePanel>.Instance.imgLvSld.fillAmount <= 0.33f)
        {
            getDiamondCount = 0;
        }
        else if (MonoSingleton<StackBall_GamePanel>.Instance.imgLvSld.fillAmount > 0.33f && MonoSingleton<StackBall_GamePanel>.Instance.imgLvSld.fillAmount <= 0.66f)
        {
            getDiamondCount = 1;
        }
        else
        {
            getDiamondCount = 2;
        }
        txtGetDiamond.text = "X" + getDiamondCount;
        // Random.Range with int bounds excludes the upper bound, so the index is 0, 1 or 2.
        if(adsCount[UnityEngine.Random.Range(0,3)] == 1)
        {
            UnityEngine.Debug.Log("打开插屏");
            welvabex.LyAds.openAd(Singleton<Const>.Instance.AdList[2]);
        }

        if (welvabex.LyAds.isAdReady(Singleton<Const>.Instance.AdList[4]) == true)
        {
            btnSanBei.gameObject.SetActive(true);
            // Starts an endless shrink-grow pulse, after killing the one a former opening started;
            // each tween starts the other on completion, taking 1.5 seconds per direction.
            btnSanBei.transform.DOKill();
            PlayTweenToSmall();
        }
        else
        {
            btnSanBei.gameObject.SetActive(false);
        }
    }

    private void Start()
    {
        btnSanBei.onClick.AddListener(BtnSanBeiClick);
        btnLingQu.onClick.AddListener(BtnLingQu);
        helpBtn.onClick.AddListener(HelpBtnClick);
    }

    void BtnSanBeiClick()
    {
        AudioManager.Instance.PlaySound(21, 1f);//播放button音效
        // currentCount is reset as soon as the button is pressed, whether or not a reward follows.
        Singleton<StackBall_DataManager>.Instance.currentCount = 0;

        OpenAdResultCallback openResultCallback = isSuccess =>
        {
            if (!isSuccess)
            {
                welvabex.LyGames.showToast("暂无视频广告，请稍后再试");
            }
        };

        // A close without reward leaves both buttons usable, so the player can still take the
        // single payout.
        OnAdCloseCallback onClose = isRewarded =>
        {
            if (isRewarded)
            {
                imgDiamond.gameObject.SetActive(true);
                txtGetDiamond2.text = "x" + getDiamondCount * 3;
                imgDiamond.transform.position = btnSanBei.transform.position;
                btnSanBei.interactable = false;
                btnLingQu.interactable = false;
                if (getDiamondCount == 0)
                {
                    this.gameObject.SetActive(false);
                    MonoSingleton<StackBall_GameManager>.Instance.OnReStartGame(EndGameType.Fail);
                }
                else
                {
                    AudioManager.Instance.PlaySound(18, 1f);//播放获得钻石音效
                    imgDiamond.transform.DOMove(MonoSingleton<StackBall_GamePanel>.Instance.diaCount.transform.position, 1f).SetEase(Ease.InOutCirc).OnComplete(() =>
                    {
                        data.diamondCount += getDiamondCount * 3;
                        Singleton<StackBall_DataManager>.Instance.SaveByJson();
                        this.gameObject.SetActive(false);
                        MonoSingleton<StackBall_GameManager>.Instance.OnReStartGame(EndGameType.Fail);
                    });
                }
            }
        };
        welvabex.LyAds.openAd(Singleton<Const>.Instance.AdList[4], openResultCallback, onClose);
    }

    void BtnLingQu()
    {
        AudioManager.Instance.PlaySound(21, 1f);//播放button音效
        Singleton<StackBall_DataManager>.Instance.currentCount = 0;
        imgDiamond.gameObject.SetActive(true);
        txtGetDiamond2.text = "x" + getDiamondCount;
        imgDiamond.transform.position = btnLingQu.transform.position;
        // Both disabled before the flight so a second tap cannot credit twice.
        btnLingQu.interactable = false;
        btnSanBei.interactable = false;
        // With zero diamonds there is no flight and no credit; the panel closes and the restart
        // runs at once.
        if (getDiamondCount == 0)
        {
            this.gameObject.SetActive(false);
            MonoSingleton<StackBall_GameManager>.Instance.OnReStartGame(EndGameType.Fail);
        }
        else
        {
            AudioManager.Instance.PlaySound(18, 1f);//播放获得钻石音效
            // Credit, save, close and restart all wait for OnComplete of the 1-second move, so the
            // restart happens only after the diamond reaches the counter.
            imgDiamond.transform.DOMove(MonoSingleton<StackBall_GamePanel>.Instance.diaCount.transform.position, 1f).SetEase(Ease.InOutCirc).OnComplete(() =>
            {
                imgDiamond.gameObject.SetActive(false);
                data.diamondCount += getDiamondCount;
                Singleton<StackBall_DataManager>.Instance.SaveByJson();
                this.gameObject.SetActive(false);
                MonoSingleton<StackBall_GameManager>.Instance.OnReStartGame(EndGameType.Fail);

            });
        }
    }

    void HelpBtnClick()
    {
        AudioManager.Instance.PlaySound(21, 1f);//播放button音效
    }

    /// <summary>
    /// Spins the light background around the z axis at 30 degrees per second, scaled by frame time
    /// so the speed does not depend on frame rate.
    /// </summary>
    private void Update()
    {
        //图片旋转
        imgLightBg.transform.Rotate(Vector3.forward * 30 * Time.deltaTime);
    }

    /// <summary>
    /// The scale targets are absolute, 1 and 0.85, so the pulse settles between these two sizes
    /// whatever scale it starts from.
    /// </summary>
    public void PlayTweenToBig()
    {
        btnSanBei.transform.DOScale(1f, 1.5f).SetEase(Ease.InOutCirc).Play().OnComplete(() =>
        {
            PlayTweenToSmall();
        });
    }
    public void PlayTweenToSmall()
    {
        btnSanBei.transform.DOScale(0.85f, 1.5f).SetEase(Ease.InOutCirc).Play().OnComplete(() =>
        {
            PlayTweenToBig();
        });
    }

    protected override void Init()
    {

    }

    protected override void UnInit()
    {

    }
}
