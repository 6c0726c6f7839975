/*
 * Exception for failed file reads that carries a FileReadErrorCode, Unknown by default, and
 * appends that code to both Message and ToString.
 */
using System;

namespace Selmetra.Fentetra.CommonInterfaces.Exceptions;

public class FileReadException(string message = null, Exception error = null, FileReadException.FileReadErrorCode code = FileReadException.FileReadErrorCode.Unknown) : Exception(message, error)
{
    public enum FileReadErrorCode
    {
        Unknown,
        FileNotFound,
        InvalidFormat
    }

    public readonly FileReadErrorCode Code = code;

    /// <summary>
    /// Takes no message, so null reaches the base Exception, which supplies its default text before
    /// the code suffix.
    /// </summary>
    public FileReadException(Exception error = null, FileReadErrorCode code = FileReadErrorCode.Unknown) : this(null, error, code) =>
        this.Code = code;

    public override string ToString() => $"{base.ToString()}\nCode={this.Code}";

    public override string Message => $"{base.Message} (Code={Code})";
}
