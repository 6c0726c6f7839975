using System.IO;
using System.Threading;

namespace Selmetra.Fentetra.PqTranslator;

/// <summary>
/// The Parquet stream of one table: its messages carry 4 and the table id as prefix.
/// </summary>
public class OutputParquetMessageComposer : OutputMessageComposer
{
    public int TableId { get; }

    public OutputParquetMessageComposer(int tableId, byte[] header, Stream pipe, SemaphoreSlim outputLock, int msgSize, CancellationToken cancellationToken)
        : base(header, pipe, outputLock, msgSize, OutputMessageComposerKind.Parquet, cancellationToken)
    {
        TableId = tableId;
    }
}
