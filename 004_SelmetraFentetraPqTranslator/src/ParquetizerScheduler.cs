using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream;
using Serilog;

namespace Selmetra.Fentetra.PqTranslator;

/// <summary>
/// One-deep pipeline between the Columnizer and the parquetizers: while one chunk is parquetized
/// the next one is filled. Each table id gets its own Parquetizer (from ParquetizerFactory) and
/// its own output stream; DisposeAsync closes them all.
/// </summary>
public class ParquetizerScheduler : IAsyncDisposable
{
    private readonly ILogger log = Log.ForContext<ParquetizerScheduler>();
    private readonly Func<int, OutputParquetMessageComposer> createComposer;
    private readonly ParquetizerType type;
    private readonly ParquetCompressionMethod compression;
    private readonly CancellationToken cancellationToken;
    private readonly ParquetizerFactory factory;
    private readonly Dictionary<int, (Parquetizer parquetizer, OutputParquetMessageComposer composer)> tables = new();
    private IColumnizer running;
    private Task runningTask = Task.CompletedTask;
    private int chunks;
    private long rows;
    private TimeSpan contentTime;

    public ParquetizerScheduler(
        Func<int, OutputParquetMessageComposer> createComposer,
        ParquetizerType type,
        ParquetCompressionMethod compression,
        TempFileProvider tempFileProvider,
        CancellationToken cancellationToken)
    {
        this.createComposer = createComposer;
        this.type = type;
        this.compression = compression;
        this.cancellationToken = cancellationToken;
        factory = new ParquetizerFactory(tempFileProvider);
    }

    /// <summary>
    /// Waits for the chunk in progress, starts next (if any) and returns the finished columnizer
    /// (null when none was in progress), which the caller may then reuse. A failed chunk throws
    /// here once and next is not started.
    /// </summary>
    public async Task<IColumnizer> ScheduleAsync(IColumnizer next)
    {
        var previous = runningTask;
        var finished = running;
        runningTask = Task.CompletedTask;
        running = null;
        await previous;
        running = next;
        runningTask = next == null ? Task.CompletedTask : Task.Run(() => ParquetizeAsync(next), cancellationToken);
        return finished;
    }

    private async Task ParquetizeAsync(IColumnizer columnizer)
    {
        if (!tables.TryGetValue(columnizer.TableId, out var table))
        {
            table = (factory.Create(type, compression, cancellationToken), createComposer(columnizer.TableId));
            tables.Add(columnizer.TableId, table);
        }
        contentTime += await table.parquetizer.ParquetizeAsync(columnizer, table.composer);
        chunks++;
        rows += columnizer.RowCount;
    }

    public string GetPerfReport() => $"chunks {chunks} rows {rows} content {contentTime}";

    /// <summary>
    /// Waits for the chunk in progress, then closes every table's Parquet stream and sends its rest.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        try
        {
            await runningTask;
        }
        finally
        {
            runningTask = Task.CompletedTask;
            running = null;
            var open = new List<KeyValuePair<int, (Parquetizer parquetizer, OutputParquetMessageComposer composer)>>(tables);
            tables.Clear();
            foreach (var (tableId, table) in open)
            {
                log.Debug($"closing parquet stream of table {tableId}");
                await table.parquetizer.CloseAsync(table.composer);
                await table.composer.FlushAsync(cancellationToken);
                table.composer.Dispose();
            }
        }
    }
}
