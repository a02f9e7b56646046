// Stand-in for Easy Save 2 (the global class ES2): saves and loads values per "file.txt?tag=name" under
// UnityEngine.Application.persistentDataPath. Each ES2 file is one JSON file holding tag -> value (a value
// saved with no tag is kept under the empty tag and replaces the whole file, as a whole-file save does).
// Every call reads the file from disk, so a new process or another persistentDataPath sees what is there.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

public class ES2
{
    private const string WholeFileTag = "";

    private static readonly object FileLock = new object();

    private static readonly JsonSerializerOptions Json = new JsonSerializerOptions
    {
        IncludeFields = true,
        // Plain value structs (e.g. a Vector3) keep their fields; computed read-only members are left out.
        IgnoreReadOnlyProperties = true,
        NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals,
        WriteIndented = true,
    };

    public static void Save<T>(T param, string identifier)
    {
        Parse(identifier, out string path, out string tag);
        JsonElement value = JsonSerializer.SerializeToElement(param, Json);
        lock (FileLock)
        {
            Dictionary<string, JsonElement> tags = tag == null ? new Dictionary<string, JsonElement>() : ReadFile(path);
            tags[tag ?? WholeFileTag] = value;
            WriteFile(path, tags);
        }
    }

    public static T Load<T>(string identifier)
    {
        Parse(identifier, out string path, out string tag);
        JsonElement value;
        lock (FileLock)
        {
            if (!File.Exists(path))
                throw new FileNotFoundException("ES2.Load: no saved file for '" + identifier + "' (" + path + ")", path);
            if (!ReadFile(path).TryGetValue(tag ?? WholeFileTag, out value))
                throw new KeyNotFoundException(tag == null
                    ? "ES2.Load: file '" + path + "' holds no whole-file value ('" + identifier + "')"
                    : "ES2.Load: tag '" + tag + "' does not exist in '" + path + "' ('" + identifier + "')");
        }
        try
        {
            return value.Deserialize<T>(Json);
        }
        catch (JsonException e)
        {
            throw new InvalidCastException("ES2.Load<" + typeof(T).Name + ">: the value saved at '" + identifier
                + "' is " + value.GetRawText() + ", which is not a " + typeof(T).Name, e);
        }
    }

    public static bool Exists(string identifier)
    {
        Parse(identifier, out string path, out string tag);
        lock (FileLock)
        {
            if (!File.Exists(path))
                return false;
            return tag == null || ReadFile(path).ContainsKey(tag);
        }
    }

    public static void Delete(string identifier)
    {
        Parse(identifier, out string path, out string tag);
        lock (FileLock)
        {
            if (!File.Exists(path))
                return;
            if (tag == null)
            {
                File.Delete(path);
                return;
            }
            Dictionary<string, JsonElement> tags = ReadFile(path);
            if (tags.Remove(tag))
                WriteFile(path, tags);
        }
    }

    // "file.txt?tag=name" -> the file's full path and the tag (null when the identifier names the whole file).
    private static void Parse(string identifier, out string path, out string tag)
    {
        if (string.IsNullOrEmpty(identifier))
            throw new ArgumentException("ES2: the identifier is empty");
        int q = identifier.IndexOf('?');
        string file = q < 0 ? identifier : identifier.Substring(0, q);
        tag = null;
        if (q >= 0)
        {
            foreach (string part in identifier.Substring(q + 1).Split('&'))
            {
                if (part.StartsWith("tag=", StringComparison.Ordinal))
                    tag = part.Substring(4);
            }
            if (tag == "")
                tag = null;
        }
        if (file.Length == 0)
            throw new ArgumentException("ES2: the identifier '" + identifier + "' names no file");
        path = Path.IsPathRooted(file) ? file : Path.Combine(UnityEngine.Application.persistentDataPath, file);
    }

    private static Dictionary<string, JsonElement> ReadFile(string path)
    {
        if (!File.Exists(path))
            return new Dictionary<string, JsonElement>();
        string text = File.ReadAllText(path);
        try
        {
            return JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(text) ?? new Dictionary<string, JsonElement>();
        }
        catch (JsonException e)
        {
            throw new IOException("ES2: the save file '" + path + "' is not readable: " + e.Message, e);
        }
    }

    private static void WriteFile(string path, Dictionary<string, JsonElement> tags)
    {
        string dir = Path.GetDirectoryName(path);
        if (!string.IsNullOrEmpty(dir))
            Directory.CreateDirectory(dir);
        string temp = path + ".tmp";
        File.WriteAllText(temp, JsonSerializer.Serialize(tags, Json));
        File.Move(temp, path, true);
    }
}
