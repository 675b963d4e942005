/*
 * Builds both scenes as in-memory GameObject trees and drives them with one-line text commands.
 * Add puts each game class on its own child object and gives each public GameObject, Transform or
 * component field a new child named after the field. It then records the class in panels. Run
 * reaches panels and fields by those names, and wait runs stub frames, which also step the running
 * tweens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;
using welvabex;

/// <summary>
/// The engine's part for the two scenes that are not written: builds their objects from the game's
/// classes, every serialized field its own object, and runs typed commands on them.
/// </summary>
public class Game
{
    /// <summary>
    /// Help text only; quit is caught by the loop in Program before Run sees it.
    /// </summary>
    public const string Commands = "open PANEL, click PANEL BUTTON, set PANEL FIELD VALUE, wait SECONDS, ads ready|none|unwatched, show, quit";
    /// <summary>
    /// Exact in binary: Wait(0.9) rounds 57.6 to 58 frames, and Wait(0.1) rounds 6.4 to 6.
    /// </summary>
    public const float Frame = 1 / 64f;
    /// <summary>
    /// StackBall_FailPanel is keyed FailPanel; other type names, such as AudioManager, stay as they
    /// are.
    /// </summary>
    public Dictionary<string, MonoBehaviour> panels = new Dictionary<string, MonoBehaviour>();

    public Game()
    {
        // Both roots start inactive, so Awake and OnEnable wait for the two SetActive(true) calls
        // at the end, when every field is filled.
        GameObject mainScene = new GameObject("StackBall_MainScence");
        mainScene.SetActive(false);
        // Add skips arrays, so 22 empty clips are set here; PlaySound with an index outside 0 to
        // 21 throws.
        Add<AudioManager>(mainScene, true).soundClips = Enumerable.Range(0, 22).Select(i => new AudioClip { name = "sound" + i }).ToArray();
        StackBall_MainPanel mainPanel = Add<StackBall_MainPanel>(mainScene, true);
        // Moved under the main panel, ufoBtn shows while its own panel is hidden.
        Add<StackBall_DoubleIncomePanel>(mainScene, false).ufoBtn.transform.parent = mainPanel.transform;
        Add<StackBall_LiXianPanel>(mainScene, false);
        Add<StackBall_CommentPanel>(mainScene, false);
        Add<StackBall_GetNewSkinPanel>(mainScene, false);
        // open shows this hidden layer because it is GetPrizePanel's parent.
        GameObject prizeLayer = new GameObject("PrizeLayer");
        prizeLayer.transform.parent = mainScene.transform;
        prizeLayer.SetActive(false);
        Add<StackBall_GetPrizePanel>(prizeLayer, true);
        PoolManager.Pools["Tips"] = new SpawnPool();
        // Spawn in the stub just shows this one hidden object.
        PoolManager.Pools["Tips"].prefabs["Tip"] = Add<UITipCol>(mainScene, false).transform;

        GameObject gameScene = new GameObject("StackBall_GameScence");
        gameScene.SetActive(false);
        Transform flyImg = Add<StackBall_GamePanel>(gameScene, true).flyImg.transform;
        // Three children, tip0 to tip2, which Add does not make since they are no fields.
        for (int i = 0; i < 3; i++)
        {
            new GameObject("tip" + i).transform.parent = flyImg;
        }
        Add<StackBall_FailPanel>(gameScene, false);
        Add<StackBall_GameManager>(gameScene, true);
        mainScene.SetActive(true);
        gameScene.SetActive(true);
    }

    /// <summary>
    /// Only fields declared on T itself are filled; with the root inactive, AddComponent wakes
    /// nothing.
    /// </summary>
    T Add<T>(GameObject parent, bool shown) where T : MonoBehaviour
    {
        GameObject go = new GameObject(typeof(T).Name);
        go.transform.parent = parent.transform;
        go.SetActive(shown);
        T behaviour = go.AddComponent<T>();
        foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            if (field.FieldType == typeof(GameObject) || field.FieldType.IsSubclassOf(typeof(Component)))
            {
                GameObject child = new GameObject(field.Name);
                child.transform.parent = go.transform;
                // A GameObject field gets the child, a Transform field its transform, and any
                // other type a new component on it.
                field.SetValue(behaviour, field.FieldType == typeof(GameObject) ? child : field.FieldType == typeof(Transform) ? child.transform : child.AddComponent(field.FieldType));
            }
        }
        panels[typeof(T).Name.Replace("StackBall_", "")] = behaviour;
        return behaviour;
    }

    public void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Frame); i++)
        {
            MonoBehaviour.RunFrame(Frame);
        }
    }

    public void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A panel or field name that is not found leaves null, so the guarded cases fail and the
        // help text prints.
        MonoBehaviour panel = words.Length > 1 && panels.ContainsKey(words[1]) ? panels[words[1]] : null;
        FieldInfo field = words.Length > 2 ? panel?.GetType().GetField(words[2]) : null;
        switch (words.FirstOrDefault())
        {
            // Shows the parent too, then runs one frame so Start and Update run.
            case "open" when panel != null:
                panel.transform.parent.gameObject.SetActive(true);
                panel.gameObject.SetActive(true);
                Wait(Frame);
                break;
            case "click" when field != null:
                // A field that is not a Button throws here, and Program prints the exception.
                Button button = (Button)field.GetValue(panel);
                if (!button.gameObject.activeInHierarchy || !button.interactable)
                {
                    Console.WriteLine(words[2] + (button.gameObject.activeInHierarchy ? " is not interactable" : " is not shown"));
                }
                else
                {
                    button.onClick.Invoke();
                }
                break;
            case "set" when field != null && words.Length > 3:
                // Int fields take the number; any other is cast to Image and takes it as
                // fillAmount, as in set GamePanel imgLvSld 0.5.
                if (field.FieldType == typeof(int))
                {
                    field.SetValue(panel, int.Parse(words[3]));
                }
                else
                {
                    ((Image)field.GetValue(panel)).fillAmount = float.Parse(words[3]);
                }
                break;
            case "wait" when words.Length > 1:
                Wait(float.Parse(words[1]));
                break;
            // ready sets both flags true and none both false; unwatched, or any other word, gives
            // ready but not watched.
            case "ads" when words.Length > 1:
                LyAds.ready = words[1] != "none";
                LyAds.watched = words[1] == "ready";
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("commands: " + Commands + "; panels: " + string.Join(", ", panels.Keys));
                break;
        }
    }

    void Show()
    {
        // Only panels active in the hierarchy and their direct children print, so tip0 to tip2
        // never show.
        foreach (KeyValuePair<string, MonoBehaviour> panel in panels.Where(p => p.Value.gameObject.activeInHierarchy))
        {
            string line = panel.Key + ":";
            foreach (Transform child in panel.Value.transform)
            {
                GameObject go = child.gameObject;
                Text text = go.GetComponent<Text>();
                Image image = go.GetComponent<Image>();
                Button button = go.GetComponent<Button>();
                AudioSource source = go.GetComponent<AudioSource>();
                // An Image with a sprite shows the sprite's name, else its fill; hidden is shown
                // instead of disabled when both apply.
                line += " " + go.name + (text != null ? "=\"" + text.text + "\"" : "") + (image == null ? "" : image.overrideSprite != null ? "=ball " + image.overrideSprite.name : "=fill " + image.fillAmount)
                    + (source != null ? "=volume " + source.volume : "") + (!go.activeInHierarchy ? " (hidden)" : button != null && !button.interactable ? " (disabled)" : "");
            }
            Console.WriteLine(line);
        }
        StackBall_GameData data = Singleton<StackBall_DataManager>.Instance.data;
        Console.WriteLine("data: diamonds " + data.diamondCount + ", coins " + data.coinsCount + ", level " + data.currentLv + ", player level " + data.currentPlayerLV + ", best " + data.maxScore
            + "; double income x" + GameDataCol.Instance.IncomeBeiShu_XianShi + ", " + Math.Max(0, GameDataCol.Instance.ShouYiEndTime - GameDataCol.Instance.GetTimeChuo()) + " s left");
    }
}
