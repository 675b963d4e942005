using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// New-skin pop-up for data.currentPlayerLV; its sprite index and config lookup both use that
/// level.
/// </summary>
public class StackBall_GetNewSkinPanel : MonoBehaviour
{
    public Button btnLingQu;
    public Transform imgBgLight;
    public Image imgBall;
    public Text txtSkinLv;
    public Text txtSkinName;
    public Text txtSkinInfo;
    StackBall_GameData data;
    private void OnEnable()
    {
        data = Singleton<StackBall_DataManager>.Instance.data;
        // The listener is added on every enable, so after n openings one tap runs LingQuClick n
        // times.
        btnLingQu.onClick.AddListener(LingQuClick);
        // currentPlayerLV must be a valid index into the loaded ball sprites, or this throws.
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
