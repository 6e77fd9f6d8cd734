using System;

/// <summary>Reads single settings from the command line or the environment before the command line is parsed.</summary>
public static class ConfigResolver
{
    /// <summary>
    /// Whether one of <paramref name="names"/> is given in <paramref name="args"/> (as "name", "name=true/false" or
    /// "name:true/false"); <paramref name="fallback"/> when none is. Empty names never match.
    /// </summary>
    public static bool Argument(string[] args, bool fallback, string[] names)
    {
        if (args == null || names == null)
            return fallback;
        foreach (string arg in args)
        {
            foreach (string name in names)
            {
                if (string.IsNullOrEmpty(name) || !arg.StartsWith(name, StringComparison.OrdinalIgnoreCase))
                    continue;
                if (arg.Length == name.Length)
                    return true;
                if ((arg[name.Length] == '=' || arg[name.Length] == ':') && bool.TryParse(arg.AsSpan(name.Length + 1), out bool value))
                    return value;
            }
        }
        return fallback;
    }

    /// <summary>
    /// The value of a setting: from the command line ("alias=value", "alias:value" or "alias value" for one of
    /// <paramref name="names"/>), else from the environment variable "<paramref name="appKey"/>_<paramref name="name"/>".
    /// </summary>
    public static bool TryGetValue(string appKey, string name, out string value, string[] names)
    {
        string[] args = PlatformInfo.CommandLineArguments;
        for (int i = 0; names != null && i < args.Length; i++)
        {
            foreach (string alias in names)
            {
                if (string.IsNullOrEmpty(alias) || !args[i].StartsWith(alias, StringComparison.OrdinalIgnoreCase))
                    continue;
                if (args[i].Length == alias.Length && i + 1 < args.Length)
                {
                    value = args[i + 1];
                    return true;
                }
                if (args[i].Length > alias.Length && (args[i][alias.Length] == '=' || args[i][alias.Length] == ':'))
                {
                    value = args[i].Substring(alias.Length + 1);
                    return true;
                }
            }
        }
        value = string.IsNullOrEmpty(name) ? null : Environment.GetEnvironmentVariable(string.Concat(appKey, "_", name));
        return !string.IsNullOrEmpty(value);
    }
}
