/*
 * Exception for an instrument that is not locked, shaped like the other instrument errors: a
 * message, an optional inner exception and a nullable error code exposed read-only.
 */
using System;

namespace Selmetra.Fentetra.CommonInterfaces.Exceptions.InstrumentCommunication;

public class InstrumentNotLocked : Exception
{
    private readonly int? _instrumentErrorCode;

    public InstrumentNotLocked()
    {
    }

    public InstrumentNotLocked(string message, int? instrumentErrorCode = null) : base(message) =>
        _instrumentErrorCode = instrumentErrorCode;

    public InstrumentNotLocked(string message, Exception inner, int? instrumentErrorCode = null) : base(message, inner) =>
        _instrumentErrorCode = instrumentErrorCode;

    public int? InstrumentErrorCode => _instrumentErrorCode;
}
