using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Selmetra.Fentetra.PqTranslator.Messages;

/// <summary>
/// Input bytes received so far, as an int64 in machine byte order.
/// </summary>
public class ProgressMessage
{
    private readonly long length;

    public ProgressMessage(long length)
    {
        this.length = length;
    }

    public MessageId MessageId => MessageId.Progress;

    public async Task WriteAsync(Stream stream, CancellationToken cancellationToken)
    {
        await stream.WriteAsync(BitConverter.GetBytes(length), cancellationToken);
    }
}
