/*
 * General instrument error carrying a message, an optional inner exception and an optional numeric
 * error code. The parameterless constructor leaves the code null.
 */
using System;

namespace Selmetra.Fentetra.CommonInterfaces.Exceptions.InstrumentCommunication;

public class InstrumentError : Exception
{
    private readonly int? _instrumentErrorCode;

    public InstrumentError()
    {
    }

    public InstrumentError(string message, int? instrumentErrorCode = null) : base(message) =>
        _instrumentErrorCode = instrumentErrorCode;

    public InstrumentError(string message, Exception inner, int? instrumentErrorCode = null) : base(message, inner) =>
        _instrumentErrorCode = instrumentErrorCode;

    public int? InstrumentErrorCode => _instrumentErrorCode;
}
