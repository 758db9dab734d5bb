/*
 * Reads key and value pairs from config.txt in the cache directory at construction and serves them
 * with a fallback. A missing file leaves the dictionary empty, so every lookup returns its
 * default.
 */
using System.Collections.Generic;
using System.IO;
using System;
using UnityEngine;

/// <summary>
/// Загрузка конфига для клиента
/// </summary>
internal partial class ConfigStore
{
    private Dictionary<string, string> configs;

    internal ConfigStore()
    {
        configs = new Dictionary<string, string>();
        Load();
    }

    private void Load()
    {
        string pt = ResourcesProc.GetCachedDirectory() + "/config.txt";
        if (!File.Exists(pt))
            return;
        Dictionary<string, string> tempDict = new Dictionary<string, string>();
        using (StreamReader reader = new StreamReader(pt))
        {
            while (!reader.EndOfStream)
            {
                string line = reader.ReadLine();
                // Each line must hold a key, ';' and a value; text after a second ';' is dropped,
                // and a repeated key makes Add throw.
                string[] prms = line.Split(new char[] {';'});
                tempDict.Add(prms[0], prms[1]);
            }
            // Swapped in only after the whole file is read, so a failing read leaves the earlier
            // empty dictionary.
            configs = tempDict;
            reader.Close();
        }
    }

    internal void Delete()
    {
        configs.Clear();
        ReleaseMemory();
    }

    internal string GetValue(string Key, string default_value)
    {
        // Falls back to default_value whenever HasKey reports the key absent.
        if (!HasKey(Key))
        {
            return default_value;
        }
        return configs[Key];
    }
}
