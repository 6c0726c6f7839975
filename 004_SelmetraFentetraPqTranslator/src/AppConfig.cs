/*
 * Reads typed settings from a shared IConfiguration; each public getter names a key and a default,
 * and the private helpers parse the raw string and return that default on any exception. A key
 * that is missing reads as null, so it fails to parse and falls back. The time-span, enum and int
 * helpers log a warning when they fall back. The optional bool and optional string helpers fall
 * back without logging.
 */
using System;
using Microsoft.Extensions.Configuration;
using Serilog;

namespace Selmetra.Fentetra.PqTranslator;

class AppConfig
{
    /// <summary>
    /// Static and shared by all instances; it must be assigned before any getter runs, or every
    /// read throws NullReferenceException and the catch returns the default.
    /// </summary>
    public static IConfiguration cfg;
    public TimeSpan GetPerformanceMonitorPeriod() => GetTimeSpan("performance:monitor:period", TimeSpan.Zero);
    public bool PerformanceMonitorSystemEnabled => GetOptionalBool("performance:monitor:system", false);
    public FelCompressionParallelism GetFelCompressionParallelism() => GetEnum("fel:compression:parallelism", FelCompressionParallelism.None);
    public string GetTempFolder(string defaultValue) => GetOptionalString("temp:folder", defaultValue);
    public bool GetDeleteTempFiles(bool defaultValue) => GetOptionalBool("temp:delete-files", defaultValue);
    public bool GetIsDownloadMode(bool defaultValue) => GetOptionalBool("temp:download-mode", defaultValue);
    public TimeSpan GetPipeConnectTimeout() => GetTimeSpan("pipe:connect-timeout", TimeSpan.FromSeconds(5));
    /// <summary>
    /// Tried after the requested parquetizer type; Auto is no valid fallback.
    /// </summary>
    public ParquetizerType GetFallbackParquetizerType() => GetEnum("parquetizer:fallback-type", ParquetizerType.Net);
    /// <summary>
    /// Tried after the requested compression; the only one tried when none was requested.
    /// </summary>
    public ParquetCompressionMethod GetFallbackParquetizerCompressionMethod() => GetEnum("parquetizer:fallback-compression", ParquetCompressionMethod.Snappy);
    private readonly ILogger log = Log.ForContext<AppConfig>();

    private void LogInvalidKey(string keyName, string defaultValue)
    {
        log.Warning($"invalid key {keyName} in config file, using default value {defaultValue}");
    }

    private TimeSpan GetTimeSpan(string keyName, TimeSpan defaultValue)
    {
        try
        {
            // The value is a whole number of seconds: "30" gives 00:00:30. "1.5" or a missing key
            // throws, so the default is used and a warning is logged.
            return TimeSpan.FromSeconds(int.Parse(cfg[keyName]));
        }
        catch (Exception)
        {
            LogInvalidKey(keyName, defaultValue.ToString());
            return defaultValue;
        }
    }

    private T GetEnum<T>(string keyName, T defaultValue)
    {
        try
        {
            // Enum.Parse matches member names case-sensitively and also accepts numeric strings:
            // "Medium" or "1" parse, "medium" throws and falls back to the default.
            return (T)Enum.Parse(typeof(T), cfg[keyName]);
        }
        catch (Exception)
        {
            LogInvalidKey(keyName, defaultValue.ToString());
            return defaultValue;
        }
    }

    /// <summary>
    /// Same parsing as GetOptionalBool; the only difference is the warning logged when the key is
    /// missing or is not "true"/"false".
    /// </summary>
    private bool GetMandatoryBool(string keyName, bool defaultValue)
    {
        try
        {
            return bool.Parse(cfg[keyName]);
        }
        catch (Exception)
        {
            LogInvalidKey(keyName, defaultValue.ToString());
            return defaultValue;
        }
    }

    /// <summary>
    /// Gets value from config, no error throw and warning when missing
    /// </summary>
    private bool GetOptionalBool(string keyName, bool defaultValue)
    {
        try
        {
            return bool.Parse(cfg[keyName]);
        }
        catch (Exception)
        {
            // No warning here, so a missing optional key is silent.
            return defaultValue;
        }
    }

    private string GetOptionalString(string keyName, string defaultValue)
    {
        string value = null;

        try
        {
            value = cfg[keyName];
        }
        catch (Exception)
        {
            //ignore
        }

        // Blank or whitespace-only values count as missing: a "temp:folder" of "  " yields the
        // caller's default.
        return string.IsNullOrWhiteSpace(value) ? defaultValue : value;
    }

    private int GetInt(string keyName, int defaultValue)
    {
        try
        {
            return int.Parse(cfg[keyName]);
        }
        catch (Exception)
        {
            LogInvalidKey(keyName, defaultValue.ToString());
            return defaultValue;
        }
    }
}
