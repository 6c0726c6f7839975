using System;

namespace Selmetra.Fentetra.PqTranslator;

/// <summary>
/// Marks a failure of the pipe itself (connect, read, protocol); it maps to ExitCode.PipeError.
/// </summary>
public class PipeException : Exception
{
    public PipeException(string message) : base(message)
    {
    }

    public PipeException(string message, Exception inner) : base(message, inner)
    {
    }
}
