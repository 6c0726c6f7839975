/*
 * Exception raised when erasing data fails. Besides the usual message and inner exception, it can
 * hold an optional integer error code from the instrument, which stays null when not given.
 */
using System;

namespace Selmetra.Fentetra.CommonInterfaces.Exceptions.InstrumentCommunication;

public class EraseDataFailed : Exception
{
    private readonly int? _instrumentErrorCode;

    public EraseDataFailed()
    {
    }

    public EraseDataFailed(string message, int? instrumentErrorCode = null) : base(message) =>
        _instrumentErrorCode = instrumentErrorCode;

    public EraseDataFailed(string message, Exception inner, int? instrumentErrorCode = null) : base(message, inner) =>
        _instrumentErrorCode = instrumentErrorCode;

    public int? InstrumentErrorCode => _instrumentErrorCode;
}
