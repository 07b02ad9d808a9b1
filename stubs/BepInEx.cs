// Stand-in for BepInEx, the plug-in loader; one namespace serves BetterHoe's usings.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using static System.Globalization.CultureInfo;
#pragma warning disable CS9113

namespace BepInEx.Configuration;

public class BepInPlugin(string guid, string name, string version) : Attribute
{
    public string GUID = guid;
}

public class BepInProcess(string processName) : Attribute
{
}

public class BaseUnityPlugin : UnityEngine.MonoBehaviour
{
    public ConfigFile Config => field ??= new("BepInEx/config/" + GetType().GetCustomAttribute<BepInPlugin>().GUID + ".cfg");
}

public class ConfigEntry<T>
{
    public event EventHandler SettingChanged;

    public T Value
    {
        get;
        set { field = value; SettingChanged?.Invoke(this, EventArgs.Empty); }
    }
}

public class ConfigFile
{
    string path;
    Dictionary<string, string> values = new();
    Dictionary<string, Action<string>> setters = new();

    public ConfigFile(string path)
    {
        this.path = path;
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        foreach (string[] pair in File.Exists(path) ? File.ReadLines(path).Select(line => line.Split('=', StringSplitOptions.TrimEntries)) : [])
        {
            values[pair[0]] = pair[^1];
        }
    }

    /// <summary>
    /// This stub ignores section and description and keys entries by name alone, unlike BepInEx,
    /// which groups entries under section headers and writes descriptions into the file.
    /// </summary>
    public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description)
    {
        var entry = new ConfigEntry<T>();
        setters[key] = text => entry.Value = (T)Convert.ChangeType(text, typeof(T), InvariantCulture);
        values.TryAdd(key, Convert.ToString(defaultValue, InvariantCulture));
        Set(key, values[key]);
        File.WriteAllLines(path, setters.Keys.Select(name => name + " = " + values[name]));
        return entry;
    }

    // The game's configuration manager changes a setting by it.
    public void Set(string key, string text)
    {
        setters[key](text);
    }
}
