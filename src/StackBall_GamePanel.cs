/*
 * In-game HUD that, on each enable, opens the ad at AdList[0], clears the score, level-progress
 * and invincibility fills, and fills the level, best-score and diamond texts from saved data.
 * Update shows the first child of flyImg once the level fill reaches 0.7. The back button opens
 * AdList[1], resets currentCount and loads StackBall_MainScence.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class StackBall_GamePanel : MonoSingleton<StackBall_GamePanel>
{
    public Text txtCurrentScore;
    public Text txtCurrentLv;
    public Text txtNextLv;
    public Text txtMaxScore;
    public Text diaCount;
    public GameObject imgSld;
    public GameObject imgStartTip;
    public Image invincibleImg;
    public Button backBtn;
    public Image imgLvSld;
    public GameObject flyImg;
    StackBall_GameData data;
    /// <summary>
    /// Keeps the 70% prompt from reappearing in the same run after flyImg is hidden; OnEnable
    /// re-arms it.
    /// </summary>
    bool isShowFlyImg = true;

    /// <summary>
    /// 是否显示广告
    /// </summary>
    bool isShow = true;
    protected override void Init()
    {
        backBtn.onClick.AddListener(BackMainScence);
    }

    private void OnEnable()
    {
        welvabex.LyAds.openAd(Singleton<Const>.Instance.AdList[0]);
        isShowFlyImg = true;
        isShow = true;
        data = Singleton<StackBall_DataManager>.Instance.data;
        txtCurrentScore.text = 0 + "";
        txtCurrentLv.text = data.currentLv + "";
        txtNextLv.text = (data.currentLv + 1) + "";
        diaCount.text = data.diamondCount.ToString();
        imgLvSld.fillAmount = 0;
        invincibleImg.fillAmount = 0;
        txtMaxScore.text = "最佳成绩:" + data.maxScore;
        flyImg.SetActive(false);
        // All three children start hidden, and Update later turns on only the first.
        flyImg.transform.GetChild(0).gameObject.SetActive(false);
        flyImg.transform.GetChild(1).gameObject.SetActive(false);
        flyImg.transform.GetChild(2).gameObject.SetActive(false);
    }



    private void Update()
    {
        if (imgLvSld.fillAmount >= 0.7f && !flyImg.activeInHierarchy && isShowFlyImg)//70%时弹出提示
        {
            flyImg.SetActive(true);
            flyImg.transform.GetChild(0).gameObject.SetActive(true);
            isShowFlyImg = false;
        }
    }

    void BackMainScence()//前往主场景
    {
        AudioManager.Instance.PlaySound(21, 1f);
        welvabex.LyAds.openAd(Singleton<Const>.Instance.AdList[1]);
        Singleton<StackBall_DataManager>.Instance.currentCount = 0;
        SceneManager.LoadScene("StackBall_MainScence");
    }
    protected override void UnInit()
    {

    }
}
