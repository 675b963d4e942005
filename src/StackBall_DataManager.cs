using System.IO;
using UnityEngine;
/// <summary>
/// Loads the JSON save when made, new data when there is none; SaveByJson writes it back.
/// </summary>
public class StackBall_DataManager
{
    public StackBall_GameData data;
    public int currentCount;
    string savePath = Application.persistentDataPath + "/StackBall_GameData.json";

    public StackBall_DataManager()
    {
        if (File.Exists(savePath))
        {
            data = JsonUtility.FromJson<StackBall_GameData>(File.ReadAllText(savePath));
        }
        else
        {
            data = new StackBall_GameData();
        }
    }

    public void SaveByJson()
    {
        File.WriteAllText(savePath, JsonUtility.ToJson(data));
    }
}
