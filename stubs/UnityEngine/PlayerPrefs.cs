// Stand-in for Unity's PlayerPrefs: kept in PlayerPrefs.txt in the working directory, one key=value a
// line, read at first use and written on every Set, so saved progress lasts from run to run.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, string> saved;

        static Dictionary<string, string> Saved
        {
            get
            {
                if (saved != null) return saved;
                saved = new Dictionary<string, string>();
                if (File.Exists(FileName))
                    foreach (string[] pair in File.ReadAllLines(FileName).Select(l => l.Split('=', 2)).Where(p => p.Length == 2))
                        saved[pair[0].Trim()] = pair[1].Trim();
                return saved;
            }
        }

        public static int GetInt(string key) => Saved.TryGetValue(key, out string value) && int.TryParse(value, out int number) ? number : 0;

        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        public static void SetString(string key, string value)
        {
            Saved[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Saved.Clear();
            Save();
        }

        static void Save() => File.WriteAllLines(FileName, Saved.Select(p => p.Key + "=" + p.Value));
    }
}
