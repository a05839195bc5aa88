// Stand-in for Unity's JsonUtility, handing on to LitJson, and PlayerPrefs, kept as one file under
// Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using LitJson;

namespace UnityEngine
{
    public static class JsonUtility
    {
        public static string ToJson(object obj)
        {
            return JsonMapper.ToJson(obj);
        }

        public static T FromJson<T>(string json)
        {
            return JsonMapper.ToObject<T>(json);
        }
    }

    public static class PlayerPrefs
    {
        private static string s_path;
        private static Dictionary<string, string> s_prefs;

        private static Dictionary<string, string> Prefs
        {
            get
            {
                string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
                if (path != s_path)
                {
                    s_path = path;
                    s_prefs = File.Exists(path) ? JsonMapper.ToObject<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
                }
                return s_prefs;
            }
        }

        public static string GetString(string key, string defaultValue)
        {
            string value;
            return Prefs.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Prefs[key] = value;
        }

        public static void Save()
        {
            Dictionary<string, string> prefs = Prefs;
            Directory.CreateDirectory(Path.GetDirectoryName(s_path));
            File.WriteAllText(s_path, JsonMapper.ToJson(prefs));
        }
    }
}
