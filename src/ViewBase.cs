using UnityEngine;

/// <summary>
/// A view reached through Instance: the one in the scene, else a new DontDestroyOnLoad object named
/// after the view.
/// </summary>
public class ViewBase<T> : MonoBehaviour where T : ViewBase<T>
{
    private static T m_instance;

    public static T Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = FindObjectOfType(typeof(T)) as T;
            }
            if (m_instance == null)
            {
                GameObject obj = new GameObject(typeof(T).Name);
                m_instance = obj.AddComponent<T>();
                DontDestroyOnLoad(obj);
            }
            return m_instance;
        }
    }
}
