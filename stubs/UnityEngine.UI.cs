// Stand-in for Unity's UI, events and scene loading (UnityEngine.UI, .Events, .SceneManagement):
// only what the game's scripts call.
using System;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction listeners;

        public void AddListener(UnityAction call)
        {
            listeners += call;
        }

        public void Invoke()
        {
            listeners?.Invoke();
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
    }

    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public float fillAmount = 1;
        public Sprite overrideSprite;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scene last asked for; there is no other scene to load here.
        /// </summary>
        public static string requestedScene;

        public static void LoadScene(string sceneName)
        {
            requestedScene = sceneName;
            Console.WriteLine("[scene] LoadScene " + sceneName);
        }
    }
}
