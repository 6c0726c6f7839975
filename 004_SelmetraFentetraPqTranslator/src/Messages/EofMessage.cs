using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Selmetra.Fentetra.PqTranslator.Messages;

/// <summary>
/// Last message of a translation; it has no payload besides its id.
/// </summary>
public class EofMessage
{
    public MessageId MessageId => MessageId.Eof;

    public Task WriteAsync(Stream stream, CancellationToken cancellationToken) => Task.CompletedTask;
}
