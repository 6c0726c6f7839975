/*
 * Runs a system-only performance monitor until the user stops it. Either a console cancel handler
 * or a background console read ends the wait, and then the monitor is stopped and disposed. Any
 * exception is logged and mapped to UnknownError.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Serilog;

namespace Selmetra.Fentetra.PqTranslator;

/// <summary>
/// Verb p: reports the system figures (PerformanceMonitor with SystemMonitor) once a period, the
/// period from performance:monitor:period or 1 second, until Ctrl+C, Enter or the end of the
/// standard input.
/// </summary>
internal class PerformanceProfilerModule
{
    private readonly ILogger log = Log.ForContext<PerformanceProfilerModule>();
    private readonly AppConfig config = new();

    public async Task<ExitCode> RunAsync()
    {
        try
        {
            var period = config.GetPerformanceMonitorPeriod();
            if (period <= TimeSpan.Zero)
            {
                period = TimeSpan.FromSeconds(1);
            }
            using var stop = new CancellationTokenSource();
            ConsoleCancelEventHandler onCancel = (_, e) =>
            {
                // Cancelling the event keeps the process alive, so the monitor can stop and the
                // method can return Ok.
                e.Cancel = true;
                stop.Cancel();
            };
            Console.CancelKeyPress += onCancel;
            try
            {
                using var perfmon = new PerformanceMonitor(true);
                log.Information($"performance profiler started with period {period}, press Enter or Ctrl+C to stop");
                perfmon.Start(period);
                // ReadLine returns on Enter, or with null at the end of input, and either one
                // completes the task. The read itself is never cancelled, so after Ctrl+C it stays
                // pending.
                var input = Task.Run(() => Console.In.ReadLine());
                await Task.WhenAny(input, Task.Delay(Timeout.Infinite, stop.Token));
                perfmon.Stop();
            }
            finally
            {
                // The handler is removed even when the monitor throws.
                Console.CancelKeyPress -= onCancel;
            }
            log.Information("performance profiler stopped");
            return ExitCode.Ok;
        }
        catch (Exception ex)
        {
            log.Error(ex, "run failed");
            return ExitCode.UnknownError;
        }
    }
}
