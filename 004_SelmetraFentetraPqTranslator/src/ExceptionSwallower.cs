using System;
using System.Threading.Tasks;
using Serilog;

namespace Selmetra.Fentetra.PqTranslator;

/// <summary>
/// Use this class if you are 100% sure you want to swallow an exception
/// </summary>
class ExceptionSwallower
{
    /// <summary>
    /// Runs the action and only logs any exception; the caller never sees it.
    /// </summary>
    public static void Execute(ILogger log, Action action)
    {
        try
        {
            action();
        }
        catch (Exception ex)
        {
            // Interpolating a delegate prints its type name, not the method, so the message
            // identifies little.
            log?.Error(ex, $"{action} failed");
        }
    }

    public static async Task ExecuteAsync(ILogger log, Func<Task> action)
    {
        try
        {
            await action();
        }
        catch (Exception ex)
        {
            log?.Error(ex, $"{action} failed");
        }
    }
}
