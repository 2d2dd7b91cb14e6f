// Stand-in for Easy Save 2 (ES2): every key is kept in one text file, es2.txt, in Engine.SaveFolder.
// Loading a key that was never saved throws, as with the real store.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class ES2
{
    static string FilePath => Path.Combine(Engine.SaveFolder, "es2.txt");

    static Dictionary<string, string> Read()
    {
        var keys = new Dictionary<string, string>();
        if (File.Exists(FilePath))
            foreach (string[] pair in File.ReadAllLines(FilePath).Select(line => line.Split('\t')))
                keys[pair[0]] = pair[1];
        return keys;
    }
    static string Write(object value) => Convert.ToString(value, CultureInfo.InvariantCulture);
    static T Parse<T>(string text) => (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);

    public static void Save<T>(T value, string key)
    {
        Dictionary<string, string> keys = Read();
        keys[key] = value is IList list ? string.Join(",", list.Cast<object>().Select(Write)) : Write(value);
        Directory.CreateDirectory(Engine.SaveFolder);
        File.WriteAllLines(FilePath, keys.Select(pair => pair.Key + "\t" + pair.Value));
    }
    public static T Load<T>(string key) => Parse<T>(Read()[key]);
    public static List<T> LoadList<T>(string key) =>
        Read()[key].Split(',', StringSplitOptions.RemoveEmptyEntries).Select(Parse<T>).ToList();
    public static bool Exists(string key) => Read().ContainsKey(key);
}
