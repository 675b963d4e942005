/*
 * Shows the ball skin at data.currentPlayerLV with its sprite, level number, name and info, then
 * passes the claim to StackBall_MainPanel.GetNewSkin and hides itself.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class StackBall_GetNewSkinPanel : MonoBehaviour
{
    public Button btnLingQu;
    public Transform imgBgLight;
    public Image imgBall;
    public Text txtSkinLv;
    public Text txtSkinName;
    public Text txtSkinInfo;
    StackBall_GameData data;
    void Awake()
    {
        btnLingQu.onClick.AddListener(LingQuClick);
    }

    private void OnEnable()
    {
        data = Singleton<StackBall_DataManager>.Instance.data;
        // currentPlayerLV is used directly as the index into the loaded sprite array and as the
        // config key, so it must be valid for both.
        imgBall.overrideSprite = Singleton<StackBall_ResManager>.Instance.LoadBallSprits()[data.currentPlayerLV];
        txtSkinLv.text = data.currentPlayerLV + "";
        txtSkinName.text = Singleton<StackBall_BinDataReader>.Instance.GetBallConfigData(data.currentPlayerLV).BallName;
        txtSkinInfo.text = Singleton<StackBall_BinDataReader>.Instance.GetBallConfigData(data.currentPlayerLV).BallInfo;
    }

    private void Update()
    {
    }

    void LingQuClick()
    {
        MonoSingleton<StackBall_MainPanel>.Instance.GetNewSkin();
        this.gameObject.SetActive(false);
    }
}
