/*
 * Reads settings from IConfiguration by key and converts them to string, TimeSpan, long, int or
 * bool. The typed getters go through the throwing GetString, then parse the text and check
 * inclusive bounds, so a missing key, unparsable text or an out-of-range value throws
 * ArgumentException naming the key.
 */
using Microsoft.Extensions.Configuration;

namespace Selmetra.Fentetra.Lib.Platform.ClrTypes;

public static class ConfigurationExt
{
    /// <summary>
    /// A missing key always throws. An empty value throws only when allowEmpty is false, and a
    /// value of only whitespace is returned unchanged.
    /// </summary>
    public static string GetString(this IConfiguration c, string key, bool allowEmpty = true)
    {
        string? result = c[key];
        if (result == null || !allowEmpty && result == string.Empty)
        {
            throw new ArgumentException(key + " not configured");
        }
        return result;
    }

    /// <summary>
    /// A value that is null, empty or only whitespace yields defaultValue.
    /// </summary>
    public static string GetString(this IConfiguration c, string key, string defaultValue)
    {
        string? value = c[key];
        return string.IsNullOrWhiteSpace(value) ? defaultValue : value;
    }


    /// <summary>
    /// Bounds are inclusive. Example: "00:00:30" with min 1 s and max 1 min returns 30 s, while
    /// "00:02:00" throws as greater than max. An empty value fails TryParse.
    /// </summary>
    public static TimeSpan GetTimeSpan(this IConfiguration c, string key, TimeSpan min, TimeSpan max)
    {
        var value = GetString(c, key);
        if (!TimeSpan.TryParse(value, out var timeSpan))
        {
            throw new ArgumentException($"configured {key} value '{value}' is not of type 'TimeSpan'");
        }

        if (timeSpan < min)
        {
            throw new ArgumentException($"configured {key} value {timeSpan} is lower than {min}");
        }

        if (timeSpan > max)
        {
            throw new ArgumentException($"configured {key} value {timeSpan} is greater than {max}");
        }

        return timeSpan;
    }

    public static long GetLong(this IConfiguration c, string key, long min = long.MinValue, long max = long.MaxValue)
    {
        var value = GetString(c, key);
        if (!long.TryParse(value, out var intValue))
        {
            throw new ArgumentException($"configured {key} value '{value}' is not of type 'long'");
        }

        if (intValue < min)
        {
            throw new ArgumentException($"configured {key} value {intValue} is lower than {min}");
        }

        if (intValue > max)
        {
            throw new ArgumentException($"configured {key} value {intValue} is greater than {max}");
        }

        return intValue;
    }

    /// <summary>
    /// Example: the value "5" with min 1 and max 3 parses, then throws as greater than 3.
    /// </summary>
    public static int GetInt(this IConfiguration c, string key, int min = int.MinValue, int max = int.MaxValue)
    {
        var value = GetString(c, key);
        if (!int.TryParse(value, out var intValue))
        {
            throw new ArgumentException($"configured {key} value '{value}' is not of type 'int'");
        }

        if (intValue < min)
        {
            throw new ArgumentException($"configured {key} value {intValue} is lower than {min}");
        }

        if (intValue > max)
        {
            throw new ArgumentException($"configured {key} value {intValue} is greater than {max}");
        }

        return intValue;
    }

    /// <summary>
    /// bool.TryParse accepts only true or false, ignoring case, so "1" or "yes" throws.
    /// </summary>
    public static bool GetBool(this IConfiguration c, string key)
    {
        var value = GetString(c, key);
        if (!bool.TryParse(value, out var boolValue))
        {
            throw new ArgumentException($"configured {key} value '{value}' is not of type 'bool'");
        }

        return boolValue;
    }

    public static bool GetBool(this IConfiguration c, string key, bool defaultValue)
    {
        // This binds to the overload with a string default, so a missing, empty or whitespace-only
        // value becomes null and defaultValue is returned.
        var value = GetString(c, key, null!);
        if (value != null)
        {
            if (!bool.TryParse(value, out var boolValue))
            {
                throw new ArgumentException($"configured {key} value '{value}' is not of type 'bool'");
            }

            return boolValue;
        }

        return defaultValue;
    }
}
