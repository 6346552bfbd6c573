// Stand-in for the BepInEx mod loader: only what the plugin calls.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using BepInEx.Configuration;
using UnityEngine;

namespace BepInEx
{
    public class BepInPlugin(string guid, string name, string version) : Attribute
    {
        public string GUID { get; } = guid;
    }

    public abstract class BaseUnityPlugin : MonoBehaviour
    {
        protected BaseUnityPlugin()
        {
            Config = new ConfigFile($"BepInEx/config/{GetType().GetCustomAttribute<BepInPlugin>().GUID}.cfg");
        }

        public ConfigFile Config { get; }

        protected ManualLogSource Logger { get; } = new ManualLogSource();
    }

    public class ManualLogSource
    {
        public void LogInfo(object data)
        {
            Console.WriteLine(data);
        }
    }
}

namespace BepInEx.Configuration
{
    public class ConfigFile(string path)
    {
        // The value of a "Key = value" line, else the default; sections are ignored.
        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description)
        {
            T value = defaultValue;
            // Only reads the file; BepInEx's own Bind also saves the entry, with its default value
            // and description, back to the config file.
            foreach (string line in File.Exists(path) ? File.ReadAllLines(path) : [])
            {
                string[] pair = line.Split('=', 2);
                if (pair.Length == 2 && pair[0].Trim() == key)
                    value = (T)Convert.ChangeType(pair[1].Trim(), typeof(T), CultureInfo.InvariantCulture);
            }
            return new ConfigEntry<T> { Value = value };
        }
    }

    public class ConfigEntry<T>
    {
        public T Value { get; set; }
    }
}
