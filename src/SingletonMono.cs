/*
 * Instance returns the component registered most recently in Awake; if there is none, it creates a
 * GameObject named after the type that survives scene loads and adds the component to it, and that
 * component's own Awake registers it.
 */
using UnityEngine;

/// <summary>
/// MonoBehaviour单例基类：Awake时注册实例，场景中没有时自动创建一个同名GameObject
/// </summary>
public class SingletonMono<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject(typeof(T).Name);
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<T>();
            }
            return _instance;
        }
    }

    protected virtual void Awake()
    {
        _instance = this as T;
    }
}
