// A small working replacement for the FileBasedPrefs asset: it reads "key=value" lines from
// prefs.txt in the working directory. No file, no such key or no whole number gives the default.
using System.IO;
using System.Linq;

public static class FileBasedPrefs
{
    public static int GetInt(string key, int defaultValue = 0)
    {
        var line = File.Exists("prefs.txt") ? File.ReadLines("prefs.txt").FirstOrDefault(l => l.StartsWith(key + "=")) : null;
        return int.TryParse(line?.Substring(key.Length + 1), out var value) ? value : defaultValue;
    }
}
