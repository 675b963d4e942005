using UnityEngine;
/// <summary>
/// The ball sprites from Resources/Balls, index = ball id.
/// </summary>
public class StackBall_ResManager
{
    Sprite[] ballSprits;

    public Sprite[] LoadBallSprits()
    {
        if (ballSprits == null)
        {
            ballSprits = Resources.LoadAll<Sprite>("Balls");
        }
        return ballSprits;
    }
}
