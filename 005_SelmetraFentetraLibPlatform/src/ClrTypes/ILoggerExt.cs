/*
 * Logs an exception at error level through Serilog, using the exception's message as the message
 * text.
 */
using Serilog;
using System;

namespace Selmetra.Fentetra.Lib.Platform.ClrTypes {
public static class ILoggerExt {
    public static void Error( this ILogger logger, Exception ex ) => logger.Error( ex, ex.Message );
}
}
