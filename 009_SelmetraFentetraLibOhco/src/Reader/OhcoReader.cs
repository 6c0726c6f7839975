/*
 * Reads a stream of length-prefixed tables, optionally preceded by a file header, and hands each
 * decoded table to caller callbacks. RunAsync and Run are parallel loops that differ only in using
 * the async or the sync callbacks. Each pass reads a header into the shared tableHeader, skips
 * filtered data tables, fills a pooled table object for that id from the payload, records it in
 * Counter and invokes OnTable(Async). Problems are turned into OhcoError values and given to
 * OnError(Async), whose answer decides whether the loop continues or throws an
 * OhcoReaderException. The marshaller exists only once Run or RunAsync has started.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Selmetra.Fentetra.Lib.Marshalling;
using Selmetra.Fentetra.Lib.Ohco.Reader.Errors;
using Selmetra.Fentetra.Lib.Ohco.Tables;

namespace Selmetra.Fentetra.Lib.Ohco.Reader;

public class OhcoReader : IDisposable
{
    public delegate Task<ErrorAction> ErrorCallbackAsync(OhcoError error);

    public delegate ErrorAction ErrorCallback(OhcoError error);

    public delegate Task FileHeaderCallbackAsync(OhcoFileHeader header);

    public delegate void FileHeaderCallback(OhcoFileHeader header);

    /// <summary>
    /// pos is the stream position where the table's header began, and tableBlock is the raw payload
    /// block just read for the table.
    /// </summary>
    public delegate Task<TableCallbackRsp> TableCallbackAsync(OhcoTableHeader head, long pos, IOhcoTable table,
        UnmanagedBlock tableBlock);

    public delegate TableCallbackRsp TableCallback(OhcoTableHeader head, long pos, IOhcoTable table,
        UnmanagedBlock tableBlock);

    /// <summary>
    /// Answer from an error handler: Cancel makes the reader throw, Ignore makes it drop the faulty
    /// table and carry on.
    /// </summary>
    public enum ErrorAction
    {
        Cancel,
        Ignore
    }

    /// <summary>
    /// Flags may be combined: TableAdopted | Stop (3) hands the table and header over to the caller
    /// and also ends the loop after this table.
    /// </summary>
    [Flags]
    public enum TableCallbackRsp
    {
        Default=0,
        TableAdopted = 1,
        Stop = 2
    }

    private Selmetra.Fentetra.Lib.Marshalling.StreamMarshaller marshaller;

    private readonly Stream provider;

    private readonly CancellationToken cancellationToken;

    /// <summary>
    /// One table instance per id, filled again for every table of that id; the factory yields null
    /// for ids OhcoTableFactory cannot create, and the loop treats that as an unknown table.
    /// </summary>
    private readonly Pool<OhcoTableId, IOhcoTable> tablePool;

    /// <summary>
    /// Reused from one header read to the next; it is set to null only when a callback adopts it,
    /// so the next header gets a fresh object.
    /// </summary>
    private OhcoTableHeader tableHeader;

    /// <summary>
    /// Position where the current header started; it feeds error records, exception messages and
    /// the progress snapshot.
    /// </summary>
    private long tableHeaderPos;

    public TableCallbackAsync? OnTableAsync { get; set; }

    public TableCallback? OnTable { get; set; }

    public FileHeaderCallbackAsync? OnFileHeaderAsync { get; set; }

    public FileHeaderCallback? OnFileHeader { get; set; }

    public ErrorCallbackAsync? OnErrorAsync { get; set; }

    public ErrorCallback? OnError { get; set; }
    
    /// <summary>
    /// Snapshot of where reading stood for attaching to a thrown OhcoReaderException.
    /// </summary>
    private OhcoReaderException.CProgress GetProgress()
    {
        return new OhcoReaderException.CProgress
        {
            Position = tableHeaderPos,
            Counter = Counter
        };
    }

    /// <summary>
    /// The reader owns the opened file stream (AdoptProvider), so disposing the reader closes it,
    /// and the stream is expected to begin with a file header.
    /// </summary>
    public static OhcoReader FromFile(FileInfo file, CancellationToken cancellationToken)
    {
        return new OhcoReader(file.OpenRead(), cancellationToken)
        {
            Options =
            {
                HasFileHeader = true,
                AdoptProvider = true
            }
        };
    }


    public OhcoReaderCounter Counter { get; } = new();

    private readonly Serilog.ILogger log = Serilog.Log.ForContext<OhcoReader>();

    public OhcoReaderOptions Options { get; set; } = new();

    /// <summary>
    /// When empty, no table is skipped; when non-empty, only data-kind tables whose id is absent
    /// are skipped.
    /// </summary>
    public HashSet<OhcoTableId> Filter { get; } = [];


    /// <summary>
    /// Only stores its inputs; the marshaller is built in Run or RunAsync, so Position reports 0
    /// until then.
    /// </summary>
    public OhcoReader(Stream provider, CancellationToken cancellationToken)
    {
        this.provider = provider;
        this.cancellationToken = cancellationToken;
        tablePool = new Pool<OhcoTableId, IOhcoTable>(id =>
        {
            return OhcoTableFactory.TryCreateTable(id, out var table) ? table : null;
        });
    }

    public async Task RunAsync()
    {
        marshaller = new StreamMarshaller(provider, 10485600);
        // The file header is read before the try block, so its failures surface as raw exceptions
        // rather than as OhcoReaderException.
        if (Options.HasFileHeader)
        {
            await ReadFileHeaderAsync();
        }

        // Reference point for MaxSize, so the file header does not count against the limit.
        var startPos = marshaller.Position;
        var stopRequest = false;
        
        try
        {
            while (!stopRequest && !MaxSizeReached())
            {
                cancellationToken.ThrowIfCancellationRequested();
                // Running out of data is not an error: the swallowed exception leaves headerBlock
                // at its default, zero length, which ends the loop below just like an end of
                // stream.
                var headerBlock = default(UnmanagedBlock);
                try
                {
                    headerBlock = await GetTableHeaderAsync();
                }
                catch (StreamMarshallerNoDataException)
                {
                }

                if (headerBlock.Length == 0)
                {
                    // A stream that ends without a FIN table is logged but still treated as a
                    // normal finish.
                    if (!Counter.Tables.HasTable(OhcoTableId.Fin))
                    {
                        log.Warning($"FIN table missing");
                    }
                    break;
                }

                var tableId = tableHeader.TableId;
                // A FIN table is still processed and passed to the callback; the loop ends
                // afterwards.
                stopRequest |= tableId == OhcoTableId.Fin;
                if (SkipTable(tableId))
                {
                    // Seeking past the payload keeps the stream aligned on the next header.
                    await marshaller.SeekAsync(tableHeader.PayloadLength, cancellationToken);
                    continue;
                }

                // Peek returns the same pooled instance for repeated ids unless a callback adopted
                // the earlier one.
                var tableBody = tablePool.Peek(tableId);
                if (tableBody == null)
                {
                    // The payload is consumed even for an unknown id, so Ignore lets reading
                    // resume at the next header.
                    var unknownTable =
                        await marshaller.ReadAsync(tableHeader.PayloadLength, cancellationToken);
                    var error = new OhcoError(OhcoErrorCode.UnknownTableId, tableHeaderPos,
                        tableHeader, unknownTable);
                    if (await ThrowOnErrorAsync(error))
                    {
                        throw new OhcoReaderException($"unknown table id {tableHeader.TableId}")
                        {
                            Type = OhcoReaderException.EType.OhcoError,
                            OhcoError = error,
                            Progress = GetProgress()
                        };
                    }
                    continue;
                }

                // A corrupted payload is neither counted nor passed to OnTableAsync; with Ignore
                // the loop moves on to the next header.
                var (tableBlock, corruptedMsg) = await ReadTablePayloadAsync(tableBody);
                if (corruptedMsg != null)
                {
                    if (await ThrowOnErrorAsync(corruptedMsg))
                    {
                        throw new OhcoReaderException($"corrupted table, {corruptedMsg.Description}")
                        {
                            Type = OhcoReaderException.EType.OhcoError,
                            OhcoError = corruptedMsg,
                            Progress = GetProgress()
                        };
                    }
                    continue;
                }

                // Counting happens before the callback, so a table is counted even when the
                // callback then throws.
                Counter.AddTable(tableHeader, tableBody);
                if (OnTableAsync != null)
                {
                    TableCallbackRsp? rsp;
                    try
                    {
                        rsp = await OnTableAsync(tableHeader, tableHeaderPos, tableBody, tableBlock);
                    }
                    catch (Exception ex)
                    {
                        // Any callback failure is wrapped as CallbackError, keeping the original
                        // exception as the inner one.
                        throw new OhcoReaderException(ex.Message, ex)
                        {
                            Type = OhcoReaderException.EType.CallbackError,
                            Progress = GetProgress(),
                            OhcoError = null
                        };
                    }

                    // Removing the table from the pool and dropping tableHeader means later tables
                    // of this id get new objects, so those the caller kept are not overwritten.
                    if (rsp.Value.HasFlag(TableCallbackRsp.TableAdopted))
                    {
                        tablePool.Remove(tableId);
                        tableHeader = null;
                    }

                    if (rsp.Value.HasFlag(TableCallbackRsp.Stop))
                    {
                        stopRequest = true;
                        continue;
                    }
                }
            }
        }
        catch (OhcoReaderException)
        {
            throw;
        }
        catch (OperationCanceledException)
        {
            throw;
        }
        catch (TimeoutException ex)
        {
            // Timeouts from the stream get their own exception type so callers can tell them apart
            // from other failures.
            throw new OhcoReaderException(ex.Message, ex)
            {
                Type = OhcoReaderException.EType.TimeoutError,
                Progress = GetProgress(),
                OhcoError = null
            };
        }
        catch (Exception ex)
        {
            throw new OhcoReaderException($"Unknown error at position {tableHeaderPos}", ex)
            {
                Type = OhcoReaderException.EType.UnknownError,
                Progress = GetProgress(),
                OhcoError = null
            };
        }
        // Checked only before each header, so a table that starts under the limit is read whole;
        // e.g. startPos 64, MaxSize 1000: the loop stops once Position reaches 1064 or more.
        bool MaxSizeReached()
        {
            return Options.MaxSize.HasValue && (marshaller.Position - startPos >= Options.MaxSize.Value);
        }
    }

    /// <summary>
    /// Same flow as RunAsync, but it uses only OnTable, OnFileHeader and OnError; the async
    /// callbacks are ignored here.
    /// </summary>
    public void Run()
    {
       
        marshaller = new StreamMarshaller(provider, 10485600);
        if (Options.HasFileHeader)
        {
            ReadFileHeader();
        }

        var startPos = marshaller.Position;
        var stopRequest = false;
        
        bool MaxSizeReached()
        {
            return Options.MaxSize.HasValue && (marshaller.Position - startPos >= Options.MaxSize.Value);
        }
        try
        {
            while (!stopRequest && !MaxSizeReached())
            {
                cancellationToken.ThrowIfCancellationRequested();
                var headerBlock = default(UnmanagedBlock);
                try
                {
                    headerBlock = GetTableHeader();
                }
                catch (StreamMarshallerNoDataException)
                {
                }

                if (headerBlock.Length == 0)
                {
                    if (!Counter.Tables.HasTable(OhcoTableId.Fin))
                    {
                        log.Warning($"FIN table missing");
                    }
                    break;
                }

                var tableId = tableHeader.TableId;
                stopRequest |= tableId == OhcoTableId.Fin;
                if (SkipTable(tableId))
                {
                    marshaller.Seek(tableHeader.PayloadLength);
                    continue;
                }

                var tableBody = tablePool.Peek(tableId);
                if (tableBody == null)
                {
                    var unknownTable =
                        marshaller.Read(tableHeader.PayloadLength);
                    var error = new OhcoError(OhcoErrorCode.UnknownTableId, tableHeaderPos,
                        tableHeader, unknownTable);
                    if (ThrowOnError(error))
                    {
                        throw new OhcoReaderException($"unknown table id {tableHeader.TableId}")
                        {
                            Type = OhcoReaderException.EType.OhcoError,
                            OhcoError = error,
                            Progress = GetProgress()
                        };
                    }
                    continue;
                }

                var (tableBlock, corruptedMsg) = ReadTablePayload(tableBody);
                if (corruptedMsg != null)
                {
                    if (ThrowOnError(corruptedMsg))
                    {
                        throw new OhcoReaderException($"corrupted table, {corruptedMsg.Description}")
                        {
                            Type = OhcoReaderException.EType.OhcoError,
                            OhcoError = corruptedMsg,
                            Progress = GetProgress()
                        };
                    }
                    continue;
                }

                Counter.AddTable(tableHeader, tableBody);
                if (OnTable != null)
                {
                    TableCallbackRsp? rsp;
                    try
                    {
                        rsp = OnTable(tableHeader, tableHeaderPos, tableBody, tableBlock);
                    }
                    catch (Exception ex)
                    {
                        throw new OhcoReaderException(ex.Message, ex)
                        {
                            Type = OhcoReaderException.EType.CallbackError,
                            Progress = GetProgress(),
                            OhcoError = null
                        };
                    }

                    if (rsp.Value.HasFlag(TableCallbackRsp.TableAdopted))
                    {
                        tablePool.Remove(tableId);
                        tableHeader = null;
                    }

                    if (rsp.Value.HasFlag(TableCallbackRsp.Stop))
                    {
                        stopRequest = true;
                        continue;
                    }
                }
            }
        }
        catch (OhcoReaderException)
        {
            throw;
        }
        catch (OperationCanceledException)
        {
            throw;
        }
        catch (TimeoutException ex)
        {
            throw new OhcoReaderException(ex.Message, ex)
            {
                Type = OhcoReaderException.EType.TimeoutError,
                Progress = GetProgress(),
                OhcoError = null
            };
        }
        catch (Exception ex)
        {
            throw new OhcoReaderException($"Unknown error at position {tableHeaderPos}", ex)
            {
                Type = OhcoReaderException.EType.UnknownError,
                Progress = GetProgress(),
                OhcoError = null
            };
        }
    }

    
    
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private async Task<UnmanagedBlock> GetTableHeaderAsync()
    {
        // Allocates a new header only after the previous one was adopted by a callback.
        tableHeader ??= new OhcoTableHeader();
        // Recorded before the read, so the position points at the header's first byte.
        tableHeaderPos = marshaller.Position;
        var headerBlock = await marshaller.ReadAsync<OhcoTableHeader>(tableHeader, cancellationToken, OhcoTableHeader.SizeOf);
        // A zero-length read means end of stream; RunAsync reads the default block's zero length
        // as the signal to stop.
        if (headerBlock.Length <= 0)
        {
            log.Verbose($"eof received");
            return default;
        }

        if (tableHeader.IsValid(out var errors))
        {
            return headerBlock;
        }

        var pos = tableHeaderPos;
        // The handler is told about the bad header, and an exception is thrown either way;
        // RunAsync's general catch wraps it as an UnknownError OhcoReaderException.
        if (await ThrowOnErrorAsync(new OhcoError(OhcoErrorCode.CorruptedTableHeader,
                tableHeaderPos, null, default, $"{errors} at position {pos}")))
        {
            throw new Exception($"invalid table header {errors}");
        }

        throw new Exception($"invalid table header {errors}");
    }
    
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private UnmanagedBlock GetTableHeader()
    {
        tableHeader ??= new OhcoTableHeader();
        tableHeaderPos = marshaller.Position;
        var headerBlock = marshaller.Read<OhcoTableHeader>(tableHeader, OhcoTableHeader.SizeOf);
        if (headerBlock.Length <= 0)
        {
            log.Verbose($"eof received");
            return default;
        }

        if (tableHeader.IsValid(out var errors))
        {
            return headerBlock;
        }

        var pos = tableHeaderPos;
        if (ThrowOnError(new OhcoError(OhcoErrorCode.CorruptedTableHeader,
                tableHeaderPos, null, default, $"{errors} at position {pos}")))
        {
            throw new Exception($"invalid table header {errors}");
        }

        throw new Exception($"invalid table header {errors}");
    }


    private async Task<bool> ThrowOnErrorAsync(OhcoError error)
    {
        // With no handler set, every error is treated as fatal; Cancel maps to true (throw),
        // Ignore to false, and any other enum value raises ArgumentOutOfRangeException.
        return OnErrorAsync == null || (await OnErrorAsync(error)) switch
        {
            ErrorAction.Cancel => true,
            ErrorAction.Ignore => false,
            _ => throw new ArgumentOutOfRangeException()
        };
    }
    /// <summary>
    /// Sync twin of ThrowOnErrorAsync, consulting OnError under the same rules.
    /// </summary>
    private bool ThrowOnError(OhcoError error)
    {
        return OnError == null || OnError(error) switch
        {
            ErrorAction.Cancel => true,
            ErrorAction.Ignore => false,
            _ => throw new ArgumentOutOfRangeException()
        };
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private bool SkipTable(OhcoTableId tableId)
    {
        // Non-data tables are never skipped, so structural tables such as FIN are still read under
        // any filter. Example: Filter {A}, a data table B is skipped and a data table A is read.
        return tableId.Kind() == OhcoTableKind.Data && Filter.Any() && !Filter.Contains(tableId);
    }
    
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private async Task<(UnmanagedBlock tableBlock, OhcoError? error)> ReadTablePayloadAsync(IOhcoTable table)
    {
        try
        {
            // Custom-set tables decode the payload themselves, reading exactly PayloadLength bytes
            // with no size check.
            if (table is ICustomSet cSet)
            {
                var payload = await marshaller.ReadAsync(cSet, tableHeader.PayloadLength, cancellationToken);
                return (payload, null);
            }
            // Fixed-size tables must declare a payload equal to their marshalled size; variable
            // tables skip this check.
            if (table is not IVariableOhcoTable)
            {
                // Example: a table whose marshalled size is 24 while the header declares 20
                // produces the message "awaiting 24B, delivered 20B".
                var awaited = Marshal.SizeOf(table);
                if (tableHeader.PayloadLength != awaited)
                {
                    // The mismatched payload is read raw, so the stream stays aligned and the
                    // bytes travel with the error.
                    var payload = await marshaller.ReadAsync(tableHeader.PayloadLength, cancellationToken);
                    var error = new OhcoError(
                        OhcoErrorCode.CorruptedTablePayload,
                        tableHeaderPos,
                        tableHeader,
                        payload,
                        $"awaiting {awaited}B, delivered {tableHeader.PayloadLength}B"
                    );
                    return (payload, error);
                }
            }

            {
                var payload = await marshaller.ReadAsync<IOhcoTable>(table, cancellationToken, tableHeader.PayloadLength);
                return (payload, null);
            }
        }
        catch (OperationCanceledException)
        {
            throw;
        }
        catch (Exception ex)
        {
            // Any other read failure becomes a CorruptedTablePayload error with an empty block,
            // left to the error handler; only cancellation propagates.
            return (default, new OhcoError(
                OhcoErrorCode.CorruptedTablePayload,
                tableHeaderPos,
                tableHeader,
                default,
                ex.Message
            ));
        }
    }
    
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private (UnmanagedBlock tableBlock, OhcoError? error) ReadTablePayload(IOhcoTable table)
    {
        try
        {
            if (table is ICustomSet cSet)
            {
                var payload = marshaller.Read(cSet, tableHeader.PayloadLength);
                return (payload, null);
            }
            if (table is not IVariableOhcoTable)
            {
                var awaited = Marshal.SizeOf(table);
                if (tableHeader.PayloadLength != awaited)
                {
                    var payload = marshaller.Read(tableHeader.PayloadLength);
                    var error = new OhcoError(
                        OhcoErrorCode.CorruptedTablePayload,
                        tableHeaderPos,
                        tableHeader,
                        payload,
                        $"awaiting {awaited}B, delivered {tableHeader.PayloadLength}B"
                    );
                    return (payload, error);
                }
            }

            {
                // Sync twin of ReadTablePayloadAsync with the same three cases: custom set, size
                // mismatch, and direct marshalling into the table.
                var payload = marshaller.Read(table, tableHeader.PayloadLength);
                return (payload, null);
            }
        }
        catch (OperationCanceledException)
        {
            throw;
        }
        catch (Exception ex)
        {
            return (default, new OhcoError(
                OhcoErrorCode.CorruptedTablePayload,
                tableHeaderPos,
                tableHeader,
                default,
                ex.Message
            ));
        }
    }
    
    private async Task ReadFileHeaderAsync()
    {
        // A null header means the stream held no data, and that is treated as fatal.
        var fileHeader = await OhcoFileHeader.ReadAsync(marshaller, cancellationToken) ??
                 throw new Exception("no data to read file header");

        // The callback sees the header before Counter records it.
        if (OnFileHeaderAsync != null)
        {
            await OnFileHeaderAsync(fileHeader);
        }

        Counter.AddFileHeader(fileHeader);
    }

    private void ReadFileHeader()
    {
        var fileHeader = OhcoFileHeader.Read(marshaller, cancellationToken) ??
                 throw new Exception("no data to read file header");

        if (OnFileHeader != null)
        {
            OnFileHeader(fileHeader);
        }

        Counter.AddFileHeader(fileHeader);
    }

    
    

    /// <summary>
    /// Reads 0 before Run or RunAsync has created the marshaller.
    /// </summary>
    public long Position => marshaller?.Position ?? 0;

    public void Dispose()
    {
        // The stream is disposed only if the reader owns it, as FromFile sets up; otherwise the
        // caller keeps that duty.
        if (Options.AdoptProvider)
        {
            provider?.Dispose();
        }
        // The marshaller is null if the reader never ran.
        marshaller?.Dispose();
    }
    
}
