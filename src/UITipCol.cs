/*
 * Writes tip 0, which is empty, or tip 1 into txtInfo; other indexes throw.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 提示
/// </summary>
public class UITipCol : MonoBehaviour
{
    public Text txtInfo;
    string[] tips = new string[] { "", "钻石不足" };

    public void TxtInfo(int index)
    {
        txtInfo.text = tips[index];
    }
}
