// Stand-in for Unity's assets: Resources.Load reads the files under Resources/ beside the program
// (.json/.txt text, .png art, .wav sound, .prefab objects) and gives null for a missing one.
using System;
using System.IO;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text;
    }

    public class Texture2D : Object
    {
        public int width;
        public int height;
    }

    public class Sprite : Object
    {
        public Texture2D texture;
    }

    public class AudioClip : Object
    {
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path, Type type)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string name = Path.GetFileName(path);
            if (type == typeof(TextAsset))
            {
                string found = File.Exists(file + ".json") ? file + ".json" : file + ".txt";
                return File.Exists(found) ? new TextAsset { name = name, text = File.ReadAllText(found) } : null;
            }
            if ((type == typeof(Sprite) || type == typeof(Texture2D)) && File.Exists(file + ".png"))
            {
                // The size stands in the PNG header: width and height, big-endian, from byte 16.
                byte[] png = File.ReadAllBytes(file + ".png");
                Texture2D texture = new Texture2D { name = name, width = png[18] << 8 | png[19], height = png[22] << 8 | png[23] };
                return type == typeof(Sprite) ? new Sprite { name = name, texture = texture } : (Object)texture;
            }
            if (type == typeof(AudioClip) && File.Exists(file + ".wav"))
            {
                return new AudioClip { name = name };
            }
            if (type == typeof(GameObject) && File.Exists(file + ".prefab"))
            {
                return new GameObject(name, File.ReadAllText(file + ".prefab"));
            }
            return null;
        }
    }
}
