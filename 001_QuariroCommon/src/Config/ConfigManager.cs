using System.Collections.Concurrent;
using System.Text.Json;
using System.Text.Json.Nodes;
using Quariro.Common.Util;

namespace Quariro.Common.Config;

/// <summary>
/// One saved settings store per (user id, name): a JSON object in
/// EnvironmentHelper.ConfigPath/{userId}/{name}.json, written on every change. Values read once
/// stay live, so every reader of a key gets the same object until it is set again.
/// </summary>
public sealed class ConfigManager
{
    public static readonly JsonSerializerOptions SerializerOptions = new() { WriteIndented = true };

    private static readonly ConcurrentDictionary<string, ConfigManager> Managers = new(StringComparer.Ordinal);

    private readonly object _lock = new();
    private readonly Dictionary<string, JsonNode?> _saved = new(StringComparer.Ordinal);
    private readonly Dictionary<string, object?> _live = new(StringComparer.Ordinal);

    /// <summary>Opens the store from its file, apart from the shared one ForName gives.</summary>
    public ConfigManager(string userId, string name) : this(PathOf(userId, name))
    {
    }

    private ConfigManager(string filePath)
    {
        FilePath = filePath;
        if (!File.Exists(filePath)) return;
        if (JsonNode.Parse(File.ReadAllText(filePath)) is JsonObject obj)
        {
            foreach (var (key, node) in obj)
                _saved[key] = node?.DeepClone();
        }
    }

    public string FilePath { get; }

    /// <summary>The shared live store of (userId, name) under the current base folder.</summary>
    public static ConfigManager ForName(string userId, string name)
        => Managers.GetOrAdd(PathOf(userId, name), path => new ConfigManager(path));

    private static string PathOf(string userId, string name)
        => Path.Combine(EnvironmentHelper.ConfigPath, userId, name + ".json");

    public bool Contains(string key)
    {
        lock (_lock) return _live.ContainsKey(key) || _saved.ContainsKey(key);
    }

    public T Get<T>(string key, T defaultValue = default!)
        => TryGet<T>(key, out var value) ? value : defaultValue;

    /// <summary>False when the key is absent or its saved value does not read as T.</summary>
    public bool TryGet<T>(string key, out T value)
    {
        lock (_lock)
        {
            value = default!;
            if (_live.TryGetValue(key, out var live))
            {
                if (live is T typed || live is null)
                {
                    value = (T)live!;
                    return true;
                }

                try
                {
                    value = JsonSerializer.SerializeToNode(live, live.GetType(), SerializerOptions).Deserialize<T>(SerializerOptions)!;
                    return true;
                }
                catch (JsonException)
                {
                    return false;
                }
            }

            if (!_saved.TryGetValue(key, out var node))
                return false;
            try
            {
                value = node.Deserialize<T>(SerializerOptions)!;
            }
            catch (JsonException)
            {
                return false;
            }

            _saved.Remove(key);
            _live[key] = value;
            return true;
        }
    }

    public void Set<T>(string key, T value)
    {
        lock (_lock)
        {
            _saved.Remove(key);
            _live[key] = value;
            Save();
        }
    }

    /// <summary>Sets the key only when the store does not hold it yet; true when it was set.</summary>
    public bool TrySetIfAbsent<T>(string key, T value)
    {
        lock (_lock)
        {
            if (_live.ContainsKey(key) || _saved.ContainsKey(key))
                return false;
            Set(key, value);
            return true;
        }
    }

    private void Save()
    {
        var obj = new JsonObject();
        foreach (var (key, node) in _saved)
            obj[key] = node?.DeepClone();
        foreach (var (key, value) in _live)
            obj[key] = value is null ? null : JsonSerializer.SerializeToNode(value, value.GetType(), SerializerOptions);

        FileHelper.SafeCreateDirForFile(FilePath);
        var temp = FilePath + ".tmp";
        File.WriteAllText(temp, obj.ToJsonString(SerializerOptions));
        File.Move(temp, FilePath, true);
    }
}
