/*
 * Samples Windows performance counters for processor load, available memory, disk busy time and
 * disk read and write throughput, and formats them into one log line. The constructor creates each
 * counter on its own; a failure is logged with a hint to rebuild the counters and leaves that
 * field null. GetReport reads each counter in a separate try block. A null counter shows as a
 * dash, and a read that throws drops only its own entry. Dispose releases whichever counters
 * exist.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using Selmetra.Fentetra.Lib.Units;
using Serilog;

namespace Selmetra.Fentetra.PqTranslator
{
  internal class SystemMonitor: IDisposable
  {
#pragma warning disable CA1416
    private readonly PerformanceCounter cpuLoadCounter;
    private readonly PerformanceCounter freeMemoryCounter;
    private readonly PerformanceCounter diskLoadCounter;
    private readonly PerformanceCounter diskReadCounter;
    private readonly PerformanceCounter diskWriteCounter;
    private readonly ILogger log = Serilog.Log.ForContext<SystemMonitor>();

    public SystemMonitor()
    {
      try
      {
        cpuLoadCounter = new PerformanceCounter("Processor", "% Processor Time", "_Total");
      }
      catch (Exception e)
      {
        log.Error(e, GetNotInitializedLogMessage("cpu load"));
      }

      try
      {
        freeMemoryCounter = new PerformanceCounter("Memory", "Available MBytes");
      }
      catch (Exception e)
      {
        log.Error(e, GetNotInitializedLogMessage("mem free"));
      }
      
      try
      {
        diskLoadCounter = new PerformanceCounter("PhysicalDisk", "% Disk Time", "_Total");
      }
      catch (Exception e)
      {
        log.Error(e, GetNotInitializedLogMessage("disk load"));
      }
      
      try
      {
        diskReadCounter = new PerformanceCounter("PhysicalDisk", "Disk Read Bytes/sec", "_Total");
      }
      catch (Exception e)
      {
        log.Error(e, GetNotInitializedLogMessage("disk read"));
      }
      
      try
      {
        diskWriteCounter = new PerformanceCounter("PhysicalDisk", "Disk Write Bytes/sec", "_Total");
      }
      catch (Exception e)
      {
        log.Error(e, GetNotInitializedLogMessage("disk write"));
      }
    }


    public string GetReport()
    {
      List<string> report = new List<string>();

      try
      { 
        // NextValue returns a float and the cast truncates, so 37.9 reports as 37; rate and
        // percentage counters compare against the previous sample, so the first call may read 0.
        var cpuLoadPercent = cpuLoadCounter == null ? "-" : ((int)cpuLoadCounter.NextValue()).ToString(CultureInfo.InvariantCulture);
        report.Add("cpu: " + cpuLoadPercent + "%");
      }
      catch (Exception e)
      {
        log.Error(e, "can't get cpu load");
      }

      try
      {
        // The memory counter reports MiB (2^20 bytes). It is converted to bytes before it is formatted.
        var freeMemory = freeMemoryCounter == null ? "-" : BinaryNumber.FromValue(freeMemoryCounter.NextValue() * 1024.0 * 1024.0, "B").Beautify().ToString();
        report.Add("mem-free: " + freeMemory);
      }
      catch (Exception e)
      {
        log.Error(e, "can't get free mem");
      }

      try
      {
        var diskLoadPercent = diskLoadCounter == null ? "-" : ((int)diskLoadCounter.NextValue()).ToString(CultureInfo.InvariantCulture);
        report.Add("disk: " + diskLoadPercent + "%");
      }
      catch (Exception e)
      {
        log.Error(e, "can't get disk load");
      }
      
      try
      {
        // The counter already gives bytes per second, so the value is formatted without scaling.
        var diskRead = diskReadCounter == null ? "-" : BinaryNumber.FromValue(diskReadCounter.NextValue(), "B/s").Beautify().ToString();
        report.Add("disk-read: " + diskRead);
      }
      catch (Exception e)
      {
        log.Error(e, "can't get disk read");
      }
      
      try
      {
        var diskWrite = diskWriteCounter == null ? "-" : BinaryNumber.FromValue(diskWriteCounter.NextValue(), "B/s").Beautify().ToString();
        report.Add("disk-write: " + diskWrite);
      }
      catch (Exception e)
      {
        log.Error(e, "can't get disk write");
      }

      // Entries are separated by spaces, for example "cpu: 12% disk: 3%" when the other three
      // reads threw.
      return string.Join(" ", report);
    }


    public void Dispose()
    {
      cpuLoadCounter?.Dispose();
      freeMemoryCounter?.Dispose();
      diskLoadCounter?.Dispose();
      diskReadCounter?.Dispose();
      diskWriteCounter?.Dispose();
    }

    
    private string GetNotInitializedLogMessage(string counterName)
    {
      return counterName + " counter not initialized. run lodctr /r from C:\\windows\\system32 or C:\\windows\\SysWOW64 and restart computer to rebuild performance counters if necessary.";
    }
#pragma warning restore CA1416
  }
}
