/*
 * Turns an exception into the error message payload. Both strings are first buffered in memory and
 * then written to the stream in one call.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Selmetra.Fentetra.PqTranslator.Messages;

/// <summary>
/// The exception's type name and message, each as a length-prefixed UTF-8 string (BinaryWriter).
/// </summary>
public class ErrorMessage
{
    private readonly Exception error;

    public ErrorMessage(Exception error)
    {
        this.error = error;
    }

    public MessageId MessageId => MessageId.Error;

    public async Task WriteAsync(Stream stream, CancellationToken cancellationToken)
    {
        using var payload = new MemoryStream();
        // leaveOpen is true, so disposing the writer at the end of this block flushes it without
        // closing payload, which ToArray then reads.
        using (var writer = new BinaryWriter(payload, Encoding.UTF8, true))
        {
            writer.Write(error.GetType().FullName ?? error.GetType().Name);
            writer.Write(error.Message);
        }
        await stream.WriteAsync(payload.ToArray(), cancellationToken);
    }
}
