/*
 * Loads the configuration, parses the command line into one of three verb option types and
 * dispatches to the matching module. The logger is configured per verb before its module is
 * created. Parse failures become exit codes: help and version requests count as success, and any
 * other error counts as UnknownError. The finally block closes and flushes the log after the
 * module's task completes or throws.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using CommandLine;
using Microsoft.Extensions.Configuration;
using Selmetra.Fentetra.PqTranslator.CommandLineOptions;
using Serilog;
using Serilog.Events;

namespace Selmetra.Fentetra.PqTranslator;

/// <summary>
/// Entry point: parses the verb, reads the optional settings file PqTranslatorTool.json beside the
/// tool into AppConfig.cfg, logs to standard output (standard error carries only the exit error
/// text) and returns the module's ExitCode as the process exit code.
/// </summary>
internal static class Program
{
    public const string SettingsFileName = "PqTranslatorTool.json";

    private static async Task<int> Main(string[] args)
    {
        // The configuration is set before dispatch, so the modules created below can read it.
        // Because the file is optional, a missing file gives an empty configuration rather than an
        // error.
        AppConfig.cfg = new ConfigurationBuilder()
            .SetBasePath(AppContext.BaseDirectory)
            .AddJsonFile(SettingsFileName, optional: true)
            .Build();

        var result = Parser.Default.ParseArguments<TranslateCommandLineOptions, DecompressCommandLineOptions, PerformanceProfilerCommandLineOptions>(args);
        try
        {
            // Each verb lambda returns the module's Task<ExitCode>, and the error lambda wraps its
            // code in a completed task, so all branches are awaited the same way.
            ExitCode exitCode = await result.MapResult(
                (TranslateCommandLineOptions o) => { ConfigureLog(LogEventLevel.Information); return new TranslateModule(o).RunAsync(); },
                (DecompressCommandLineOptions o) => { ConfigureLog(o.Verbose ? LogEventLevel.Debug : LogEventLevel.Information); return new DecompressModule(o).RunAsync(); },
                (PerformanceProfilerCommandLineOptions o) => { ConfigureLog(LogEventLevel.Information); return new PerformanceProfilerModule().RunAsync(); },
                errors => Task.FromResult(errors.All(e => e.Tag is ErrorType.HelpRequestedError or ErrorType.HelpVerbRequestedError or ErrorType.VersionRequestedError)
                    ? ExitCode.Ok
                    : ExitCode.UnknownError));
            return (int)exitCode;
        }
        finally
        {
            await Log.CloseAndFlushAsync();
        }
    }

    private static void ConfigureLog(LogEventLevel level)
    {
        // A null standardErrorFromLevel keeps every level on standard output.
        Log.Logger = new LoggerConfiguration()
            .MinimumLevel.Is(level)
            .WriteTo.Console(standardErrorFromLevel: null)
            .CreateLogger();
    }
}
