/*
 * Prompt panel that either opens the platform comment page or just closes; when the comment
 * callback runs, it adds 20 diamonds and saves.
 */
using UnityEngine;
using UnityEngine.UI;
public class StackBall_CommentPanel : MonoBehaviour
{
    public Button commentBtn;//写评价按钮
    public Button btnClose;

    StackBall_GameData data;
    void Awake()
    {
        commentBtn.onClick.AddListener(OpenComment);
        btnClose.onClick.AddListener(ClosePanel);
    }

    private void OnEnable()
    {
        data = Singleton<StackBall_DataManager>.Instance.data;
    }

    void OpenComment()
    {
        AudioManager.Instance.PlaySound(21, 1f);
        welvabex.LyGames.openComment(new welvabex.OnJumpReturnCallback(() => {
            Debug.Log("评论完成.");
            //玩家评论之后可以获得20钻石
            data.diamondCount += 20;
            Singleton<StackBall_DataManager>.Instance.SaveByJson();
        }));
        // Hides the panel at once, so the later callback credits through the data reference taken
        // in OnEnable.
        this.gameObject.SetActive(false);
    }

    void ClosePanel()
    {
        AudioManager.Instance.PlaySound(21, 1f);
        this.gameObject.SetActive(false);
    }
}
