using UnityEngine;
/// <summary>
/// 游戏管理
/// </summary>
public class StackBall_GameManager : MonoSingleton<StackBall_GameManager>
{
    /// <summary>
    /// Shows the game panel afresh, so its OnEnable starts the level again.
    /// </summary>
    public void OnReStartGame(EndGameType type)
    {
        GameObject gamePanel = MonoSingleton<StackBall_GamePanel>.Instance.gameObject;
        gamePanel.SetActive(false);
        gamePanel.SetActive(true);
    }

    protected override void Init()
    {
    }

    protected override void UnInit()
    {
    }
}
