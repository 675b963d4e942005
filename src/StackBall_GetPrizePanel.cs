/*
 * Result card for a prize draw. typeID and ballID are read in OnEnable, so they must be set before
 * the object is enabled. Ball and UFO entries show the ball image, name and info for ballID. The
 * three diamond entries show the diamond image with a fixed label and a blank introduction.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 抽奖界面
/// </summary>
public class StackBall_GetPrizePanel : MonoBehaviour
{
    public Button receiveBtn;

    public GameObject diaImg;//钻石图片

    public GameObject shouyiImg;//获得1分钟双倍收益

    public Image ballImg;//小球图片

    public Text ballName;//小球名字

    public Text introduction;//小球介绍

    public int ballID;

    /// <summary>
    /// Compared against PrizeType values cast to int; any other value hits default and leaves every
    /// element as it was.
    /// </summary>
    public int typeID;//小球或者钻石的类型

    private void OnEnable()
    {
        Debug.Log(ballID);
        switch (typeID)
        {

            case (int)PrizeType.Ball://显示小球
                diaImg.SetActive(false);
                shouyiImg.SetActive(false);
                ballImg.gameObject.SetActive(true);
                ballName.text = Singleton<StackBall_BinDataReader>.Instance.GetBallConfigData(ballID).BallName;
                introduction.text = Singleton<StackBall_BinDataReader>.Instance.GetBallConfigData(ballID).BallInfo;
                // ballID indexes the sprite array directly and is also the config key, so it must
                // be valid for both.
                ballImg.overrideSprite = Singleton<StackBall_ResManager>.Instance.LoadBallSprits()[ballID];
                break;
            case (int)PrizeType.DiamondX2://显示钻石
                diaImg.SetActive(true);
                shouyiImg.SetActive(false);
                ballImg.gameObject.SetActive(false);
                ballName.text = "2钻石";
                introduction.text = " ";
                break;
            case (int)PrizeType.DiamondX5://显示钻石
                diaImg.SetActive(true);
                shouyiImg.SetActive(false);
                ballImg.gameObject.SetActive(false);
                ballName.text = "5钻石";
                introduction.text = " ";
                break;
            case (int)PrizeType.DiamondX50://显示钻石
                diaImg.SetActive(true);
                shouyiImg.SetActive(false);
                ballImg.gameObject.SetActive(false);
                ballName.text = "50钻石";
                introduction.text = " ";
                break;

          
            // Shows the same ball content as the Ball case; shouyiImg stays hidden here, as in all
            // five listed cases.
            case (int)PrizeType.UFO:
                diaImg.SetActive(false);
                shouyiImg.SetActive(false);
                ballImg.gameObject.SetActive(true);
                ballName.text = Singleton<StackBall_BinDataReader>.Instance.GetBallConfigData(ballID).BallName;
                introduction.text = Singleton<StackBall_BinDataReader>.Instance.GetBallConfigData(ballID).BallInfo;
                ballImg.overrideSprite = Singleton<StackBall_ResManager>.Instance.LoadBallSprits()[ballID];
                break;
            default:
                break;
        }

    }

    private void Start()
    {
        receiveBtn.onClick.AddListener(CloseCurrentPage);
    }

    void CloseCurrentPage()
    {
        // Hides the parent rather than this object, so the whole container holding the card
        // closes.
        this.transform.parent.gameObject.SetActive(false);
    }
}
