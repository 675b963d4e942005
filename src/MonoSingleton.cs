using UnityEngine;
/// <summary>
/// The component of the scene that is T: Instance is set and Init runs when it wakes.
/// </summary>
public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    public static T Instance { get; private set; }

    void Awake()
    {
        Instance = (T)this;
        Init();
    }

    void OnDestroy()
    {
        UnInit();
    }

    protected abstract void Init();

    protected abstract void UnInit();
}
