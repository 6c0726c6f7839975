/*
 * Exception for incomplete data, marked Serializable. Every constructor except the parameterless
 * one takes an optional instrument error code, which InstrumentErrorCode returns and which is null
 * when omitted.
 */
using System;

namespace Selmetra.Fentetra.CommonInterfaces.Exceptions.InstrumentCommunication;

[Serializable]
public class IncompleteData : Exception
{
    private readonly int? instrumentErrorCode;

    public IncompleteData()
    {
    }

    public IncompleteData(string message, int? instrumentErrorCode = null) : base(message) =>
        this.instrumentErrorCode = instrumentErrorCode;

    public IncompleteData(string message, Exception inner, int? instrumentErrorCode = null) : base(message, inner) =>
        this.instrumentErrorCode = instrumentErrorCode;

    public int? InstrumentErrorCode => instrumentErrorCode;
}
