using System;
using UnityEngine;

/// <summary>
/// Loads assets by path under Resources.
/// </summary>
public class ResourcesLoad
{
    public static UnityEngine.Object Load(string path, Type type)
    {
        return Resources.Load(path, type);
    }

    public static T Load<T>(string path) where T : UnityEngine.Object
    {
        return Resources.Load<T>(path);
    }
}
