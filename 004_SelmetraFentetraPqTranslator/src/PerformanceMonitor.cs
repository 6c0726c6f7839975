/*
 * Builds a one-line report from whichever sources are set and logs it at Information level on a
 * SerialTimer, so reports never overlap. Input, InputSplitter and Parquetizer are plain settable
 * properties that are read again on every report, so they may be set before or after Start. The
 * output speeds come from OutputMessageComposer's static meters.
 */
using System;
using System.Collections.Generic;
using Serilog;

namespace Selmetra.Fentetra.PqTranslator;

/// <summary>
/// Logs a performance report once a period: the input, the split, the parquetizers, the output
/// speeds and, when enabled, the system counters. Parts that are not set are left out.
/// </summary>
internal class PerformanceMonitor : IDisposable
{
    private readonly ILogger log = Log.ForContext<PerformanceMonitor>();
    private readonly SystemMonitor systemMonitor;
    private SerialTimer timer;

    public InputPipeProtocol Input { get; set; }
    public InputSplitter InputSplitter { get; set; }
    public ParquetizerScheduler Parquetizer { get; set; }

    public PerformanceMonitor(bool systemEnabled)
    {
        if (systemEnabled)
        {
            systemMonitor = new SystemMonitor();
        }
    }

    public void Start(TimeSpan period)
    {
        // Any earlier timer is disposed first, so calling Start again leaves only one timer
        // running.
        timer?.Dispose();
        timer = new SerialTimer(period, null, _ => log.Information("perf " + GetReport()));
        timer.Start();
    }

    public void Stop()
    {
        timer?.Stop();
    }

    public string GetReport()
    {
        List<string> parts = [];
        if (Input != null)
        {
            parts.Add($"input: {Input.Length}B");
        }
        if (InputSplitter != null)
        {
            parts.Add($"read: {InputSplitter.GetPerfReport()}");
        }
        if (Parquetizer != null)
        {
            parts.Add($"parquetizer: {Parquetizer.GetPerfReport()}");
        }
        // The whole output group depends only on TotalSpeedMeter. A missing Parquet or Fel meter
        // leaves an empty value after its label.
        if (OutputMessageComposer.TotalSpeedMeter != null)
        {
            parts.Add($"out-parquet: {OutputMessageComposer.ParquetSpeedMeter?.GetPerfReport()}");
            parts.Add($"out-fel: {OutputMessageComposer.FelSpeedMeter?.GetPerfReport()}");
            parts.Add($"out-total: {OutputMessageComposer.TotalSpeedMeter.GetPerfReport()}");
        }
        if (systemMonitor != null)
        {
            parts.Add(systemMonitor.GetReport());
        }
        // With nothing set, the report is an empty string.
        return string.Join(" | ", parts);
    }

    public void Dispose()
    {
        timer?.Dispose();
        systemMonitor?.Dispose();
    }
}
