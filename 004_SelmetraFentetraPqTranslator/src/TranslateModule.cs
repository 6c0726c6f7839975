/*
 * Runs one translation session as a named-pipe client. After waiting on a green-light mutex, it
 * connects and reads an OHCO stream from the pipe, through a temp-file copy in download mode, and
 * sends every result back over the same pipe as messages that begin with an id. Big tables are
 * columnized and passed to a parquetizer scheduler that builds one Parquet composer per table id.
 * File headers and Small, Final and Trailer tables go into a temp meta file, which is sent whole
 * once reading ends. Unless FEL compression is DiscardData, the input splitter is also given a
 * compressor whose output goes out as RawFelData messages. The session ends with an optional error
 * message, an EOF message, a wait for an EOF-ack mutex, and an exit code, plus a message on
 * standard error when one applies.
 */
using Selmetra.Fentetra.Lib.Ohco;
using Selmetra.Fentetra.Lib.Ohco.Reader;
using Selmetra.Fentetra.Lib.Ohco.Tables;
using Selmetra.Fentetra.Lib.Platform.ClrTypes;
using Selmetra.Fentetra.Lib.Units;
using Selmetra.Fentetra.PqTranslator.Compression;
using Selmetra.Fentetra.PqTranslator.CommandLineOptions;
using Selmetra.Fentetra.PqTranslator.Messages;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream;
using Serilog;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using SysConsole = System.Console;

namespace Selmetra.Fentetra.PqTranslator;

/// <summary>
/// After RunAsync returns, its finally has disposed the token source, the timer and the monitor, so
/// an instance serves a single run.
/// </summary>
class TranslateModule
{

    private readonly ILogger log = Serilog.Log.ForContext<TranslateModule>();
    private readonly CommandLineOptions.TranslateCommandLineOptions options;
    private readonly CancellationTokenSource cancel;
    /// <summary>
    /// A single-count semaphore passed to every composer created here, so progress, Parquet, FEL
    /// and control messages all share one gate for the one pipe.
    /// </summary>
    private readonly SemaphoreSlim outputLock = new(1);
    private readonly TempFileProvider tempFileProvider;
    /// <summary>
    /// These are assigned during RunAsync and are still null if a run fails before reaching them,
    /// so the cleanup code checks each one for null.
    /// </summary>
    private InputSplitter? inputSplitter;
    private InputPipeProtocol? protocol;
    private InputDataCopy? inputDataCopy;
    private readonly SerialTimer progressTimer;
    private readonly PerformanceMonitor perfmon;
    private Columnizer? columnizer;
    private BinaryStream? metaFile;
    private OhcoFileWriter? metaFileWriter;
    /// <summary>
    /// Counts Big tables by table id for the verbose log; its 255 slots hold ids 0 to 254.
    /// </summary>
    private readonly int[] tableCounter = new int[255];
    private readonly AppConfig config = new();
    private NamedPipeClientStream? pipe;
    private CompressorStream? felCompressor;
    private OutputMessageComposer? outputRawFelStream;
    private ParquetizerScheduler? parquetizerScheduler;


    public TranslateModule(TranslateCommandLineOptions options)
    {
        this.options = options;
        cancel = new CancellationTokenSource();
        perfmon = new PerformanceMonitor(config.PerformanceMonitorSystemEnabled);
        tempFileProvider = new TempFileProvider(TempFolder);
        // Fires every 300 ms. The ValueTypeClass<long> state holds the last length reported,
        // starting at 0, and SendProgress compares against it.
        progressTimer = new SerialTimer(TimeSpan.FromMilliseconds(300), new ValueTypeClass<long>(), SendProgress);
        // Sets a static limit, so it applies to Bigs row groups across the whole process, not only
        // to this instance.
        ParquetRowGroupLimits.Bigs.MaxSize = options.BigsRowGroupSize;
        log.Debug("parquet row group limits" +
            $" bigs.maxRows={ParquetRowGroupLimits.Bigs.MaxRows}" +
            $" bigs.maxSize={BinaryNumber.FromValue(ParquetRowGroupLimits.Bigs.MaxSize).Beautify()}B" +
            $" recordings.maxRows={ParquetRowGroupLimits.Recordings.MaxRows}" +
            $" recordings.maxSize={BinaryNumber.FromValue(ParquetRowGroupLimits.Recordings.MaxSize).Beautify()}B");
    }

    /// <summary>
    /// Expression-bodied, so each access calls AppConfig again with the option value.
    /// </summary>
    private string TempFolder => config.GetTempFolder(options.TempFolder);
    private bool DeleteTempFiles => config.GetDeleteTempFiles(options.DeleteTempFiles);
    private bool DownloadMode => config.GetIsDownloadMode(options.DownloadMode);

    public async Task<ExitCode> RunAsync()
    {
        log.Debug("run started");
        var watch = Stopwatch.StartNew();
        var perfmonPeriod = config.GetPerformanceMonitorPeriod();
        // These meters are static, so they must be set before any composer is created below.
        OutputMessageComposer.ParquetSpeedMeter = new SpeedMeter(perfmonPeriod);
        OutputMessageComposer.FelSpeedMeter = new SpeedMeter(perfmonPeriod);
        OutputMessageComposer.TotalSpeedMeter = new SpeedMeter(perfmonPeriod);
        // With a zero or negative period the monitor is never started, yet the finally still calls
        // Stop on it.
        if (perfmonPeriod > TimeSpan.Zero)
        {
            log.Information($"performance monitor started with period {perfmonPeriod}");
            perfmon.Start(perfmonPeriod);
        }

        // Blocks before connecting. A missing or unsignalled mutex only logs a warning, and the
        // run goes on.
        WaitForGreenLight();

        ExitCode exitCode;
        try
        {
            try
            {
                var dataTimes = new DateTimeExtremes();
                // A failure here arrives as PipeException in the outer catch, which maps it to
                // ExitCode.PipeError.
                pipe = await ConnectToPipeAsync();
                protocol = new InputPipeProtocol(pipe, options.PipeMessageSize);
                perfmon.Input = protocol;
                progressTimer.Start();
                if (DownloadMode)
                {
                    // No setting names a read timeout, so the timeout is one that never fires.
                    inputDataCopy = InputDataCopy.Create(protocol, options.PipeMessageSize, tempFileProvider.GetFilePath("input"), DeleteTempFiles, TimeSpan.MaxValue, cancel.Token);
                }

                // In download mode the splitter reads from the temp-file copy; otherwise it reads
                // straight from the pipe protocol.
                inputSplitter = new InputSplitter(inputDataCopy?.Stream ?? (Stream)protocol, perfmonPeriod);
                perfmon.InputSplitter = inputSplitter;
                OhcoReader reader = new(inputSplitter, cancel.Token);
                // The callbacks dereference metaFileWriter and columnizer, which are assigned
                // further down. This works because the callbacks run only inside reader.RunAsync,
                // after both fields exist.
                reader.OnFileHeaderAsync = header =>
                {
                    metaFileWriter!.Add(header);
                    return Task.CompletedTask;
                };
                reader.OnTableAsync = async (head, pos, table, block) =>
                {
                    // Big tables become Parquet rows and widen the data time range. The other
                    // three kinds are copied as raw blocks into the meta file, and any other kind
                    // ends the read with an exception.
                    switch (head.TableId.Kind())
                    {
                        case OhcoTableKind.Big:
                            dataTimes.Add(head.Timestamp.AsDateTime);
                            var tableId = (ushort)head.TableId;
                            // The id is used directly as an index, so it must be below 255.
                            tableCounter[tableId]++;
                            await columnizer!.AddRowAsync(head, table);
                            break;
                        case OhcoTableKind.Small:
                        case OhcoTableKind.Final:
                        case OhcoTableKind.Trailer:
                            await metaFileWriter!.AddAsync(head, block);
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                    return OhcoReader.TableCallbackRsp.Default;
                };

                parquetizerScheduler = new ParquetizerScheduler(
                    CreateOutputParquetMessageComposer,
                    options.ParquetizerType,
                    options.ParquetCompression,
                    tempFileProvider,
                    cancel.Token);
                columnizer = new Columnizer(parquetizerScheduler, new ColumnizerPool());

                // With DiscardData no compressor is made, Split is never set here, and no
                // RawFelData messages are sent.
                if (options.FelCompression != Algorithm.DiscardData)
                {
                    outputRawFelStream = CreateOutputMessageComposer(MessageId.RawFelData, OutputMessageComposerKind.Fel);
                    felCompressor = new CompressorStream(
                        options.FelCompression,
                        1048576,
                        cancel.Token,
                        outputRawFelStream,
                        config.GetFelCompressionParallelism());
                    inputSplitter.Split = felCompressor;
                }

                var metaFilePath = tempFileProvider.GetFilePath("meta");
                // The BinaryStream owns the file handle. It is closed after finalizing so that
                // SendMetaDataAsync can reopen the file for reading.
                metaFile = BinaryStream.CreateAndTakeOwnership(File.Create(metaFilePath));
                metaFileWriter = await OhcoFileWriter.CreateAsync(metaFile);
                perfmon.Parquetizer = parquetizerScheduler;

                exitCode = ExitCode.Ok;
                Exception? exitException = null;

                try
                {
                    // A read failure does not stop the run. The rest of the input is drained and
                    // finalizing still runs, so output for the data already read is still sent.
                    await reader.RunAsync();
                }
                catch (Exception error)
                {
                    log.Error(error, "translator failed, flush remaining raw fel data to client");
                    // If draining throws, control leaves this catch for the outer catch, and no
                    // EOF is sent.
                    await FlushRawFelDataAsync(inputSplitter);
                    exitCode = ExitCode.TranslatorFailed;
                    exitException = error;
                }

                try
                {
                    LogTableCounters();

                    // Order matters here. Pending rows go into the scheduler, the scheduler is
                    // disposed, and then the meta file is finalized with the Big timestamp range
                    // and closed before it is sent.
                    columnizer.Flush();
                    await parquetizerScheduler.DisposeAsync();
                    // Setting the field to null marks it done, so neither the catch below nor the
                    // finally disposes it a second time.
                    parquetizerScheduler = null;
                    await metaFileWriter.FinalizeAsync(OhcoFileWriter.FinalizeMode.Recording, dataTimes.Min, dataTimes.Max);
                    metaFile.Dispose();
                    metaFile = null;
                    await SendMetaDataAsync(metaFilePath);
                }
                catch (Exception error)
                {
                    // Releases only what the try above had not yet released.
                    if (parquetizerScheduler != null)
                    {
                        await parquetizerScheduler.DisposeAsync();
                        parquetizerScheduler = null;
                    }
                    if (metaFile != null)
                    {
                        metaFile.Dispose();
                        metaFile = null;
                    }
                    log.Error(error, "translator failed when finalizing ...");
                    // When finalizing fails after a read error, the finalize message wraps the
                    // read error. For read error R and finalize error F this gives
                    // Exception(F.Message, R), so SendErrorMessageAsync reports R's innermost
                    // cause.
                    exitException = exitException == null ? error : new Exception(error.Message, exitException);
                    exitCode = ExitCode.TranslatorFailed;
                }

                // The timer stops before EOF, so no progress message can follow it. The FEL
                // compressor is flushed only after the metadata has been sent.
                progressTimer.Stop();
                if (felCompressor != null)
                {
                    log.Verbose("flushing fel compressor");
                    await felCompressor.FlushAsync(cancel.Token);
                }

                if (exitException != null)
                {
                    await SendErrorMessageAsync(exitException);
                }

                log.Debug($"writing eof after {watch.Elapsed}");
                await SendEofAsync();
                // A timeout or a missing mutex is only logged here and leaves exitCode unchanged.
                WaitForEofAck();
                log.Information($"finished with {exitCode} ({exitException}) after {watch.Elapsed}");
                if (exitException != null)
                {
                    await WriteExitErrorMessageAsync(exitException.Message);
                }

                return exitCode;
            }
            catch (Exception error)
            {
                log.Error(error, "failed");
                (exitCode, string? exitMessage) = GetExitCodeFromException(error);
                log.Error(error, $"failed with {exitCode} ({exitMessage}) after {watch.Elapsed}");
                if (exitMessage != null)
                {
                    await WriteExitErrorMessageAsync(exitMessage);
                }
                return exitCode;
            }
        }
        finally
        {
            // Each cleanup step is wrapped on its own, so one failing step does not skip the
            // others, and an exception from cleanup cannot replace the return value. The pipe and
            // the token source go last, since the compressor, composers and scheduler use them.
            ExceptionSwallower.Execute(log, progressTimer.Dispose);
            ExceptionSwallower.Execute(log, perfmon.Stop);
            ExceptionSwallower.Execute(log, perfmon.Dispose);
            ExceptionSwallower.Execute(log, () => metaFile?.Dispose());
            ExceptionSwallower.Execute(log, () => inputDataCopy?.Dispose());
            ExceptionSwallower.Execute(log, () => felCompressor?.Dispose());
            ExceptionSwallower.Execute(log, () => outputRawFelStream?.Dispose());
            await ExceptionSwallower.ExecuteAsync(log, async () =>
            {
                if (parquetizerScheduler != null)
                {
                    // Null when the normal path or the finalize catch has already disposed it.
                    await parquetizerScheduler.DisposeAsync();
                }
            });
            ExceptionSwallower.Execute(log, () => pipe?.Dispose());
            ExceptionSwallower.Execute(log, cancel.Dispose);
            ExceptionSwallower.Execute(log, () =>
            {
                if (DeleteTempFiles)
                {
                    tempFileProvider.Cleanup();
                }
            });
        }
    }

    private async Task WriteExitErrorMessageAsync(string message)
    {
        // Written without a trailing newline.
        await SysConsole.Error.WriteAsync(message);
    }

    /// <summary>
    /// Drains the rest of the input by reading through the splitter into a scratch buffer that is
    /// then thrown away. It stops at a zero-byte read or on cancellation and rethrows any failure,
    /// wrapped.
    /// </summary>
    private async Task FlushRawFelDataAsync(InputSplitter inputSplitter)
    {
        try
        {
            var buf = new byte[options.PipeMessageSize];
            int read;
            do
            {
                read = await inputSplitter.ReadAsync(buf, 0, buf.Length, cancel.Token);
            } while (!cancel.IsCancellationRequested && read > 0);
        }
        catch (Exception error)
        {
            throw new Exception("flush raw fel data failed", error);
        }
    }

    /// <summary>
    /// The search order decides the code. A PipeException anywhere in the enumerated chain wins
    /// over a DiskFullException, whose message is its folder path. Any other error gives
    /// UnknownError, and so does an exception thrown by the lookup itself.
    /// </summary>
    private (ExitCode exitCode, string? exitMessage) GetExitCodeFromException(Exception error)
    {
        try
        {
            Exception[] exceptions = error.EnumerateExceptions(true).ToArray();
            if (exceptions.FirstOrDefault(e => e is PipeException) is PipeException pipeError)
            {
                return (ExitCode.PipeError, pipeError.Message);
            }
            if (exceptions.FirstOrDefault(e => e is DiskFullException) is DiskFullException diskFullError)
            {
                return (ExitCode.DiskFull, diskFullError.FolderPath);
            }

            return (ExitCode.UnknownError, error.GetFirstRegularHResultError().ToString());
        }
        catch (Exception cause)
        {
            log.Error(cause, "GetExitCodeFromException failed with");
            return (ExitCode.UnknownError, cause.GetFirstRegularHResultError().ToString());
        }
    }

    /// <summary>
    /// Waits up to 15 seconds for the named mutex after EOF. Any failure, including a mutex that
    /// does not exist, is logged as an error and swallowed.
    /// </summary>
    private void WaitForEofAck()
    {
        string mutexName = options.EofAckMutexName;
        try
        {
            log.Debug($"waiting for eof ack mutex {mutexName}");
            using var mutex = Mutex.OpenExisting(mutexName);
            var waitFor = TimeSpan.FromSeconds(15);
            if (!mutex.WaitOne(waitFor))
            {
                throw new Exception($"mutex not signalized for {waitFor}");
            }
            log.Debug("eof ack received");
        }
        catch (Exception error)
        {
            log.Error(error, $"waiting for eof ack mutex {mutexName} failed");
        }
    }

    /// <summary>
    /// Same pattern as WaitForEofAck, but with 120 seconds and a warning. The mutex must already
    /// exist, or OpenExisting throws and the wait is skipped.
    /// </summary>
    private void WaitForGreenLight()
    {
        string mutexName = options.GreenLightMutexName;
        try
        {
            log.Debug($"waiting for green light mutex {mutexName}");
            using var mutex = Mutex.OpenExisting(mutexName);
            var waitFor = TimeSpan.FromSeconds(120);
            if (!mutex.WaitOne(waitFor))
            {
                throw new Exception($"mutex not signalized for {waitFor}");
            }
            log.Debug("green light received");
        }
        catch (Exception error)
        {
            log.Warning(error, $"waiting for green light mutex {mutexName} failed");
        }
    }

    /// <summary>
    /// The header is the one-byte message id, and every composer gets the shared pipe, semaphore
    /// and token.
    /// </summary>
    private OutputMessageComposer CreateOutputMessageComposer(MessageId messageId, OutputMessageComposerKind kind)
    {
        return new OutputMessageComposer(
            new[] { (byte)messageId },
            pipe!,
            outputLock,
            options.PipeMessageSize,
            kind, cancel.Token);
    }

    private OutputParquetMessageComposer CreateOutputParquetMessageComposer(int tableId)
    {
        // For table 258 on a little-endian machine the bytes are the Parquet id, then 0x02, then
        // 0x01. BitConverter follows the machine's byte order, and the UInt16 cast keeps only the
        // low 16 bits.
        byte[] header = new byte[3]; // message id (1B) + table id (2B)
        header[0] = (byte)MessageId.Parquet;
        Array.Copy(BitConverter.GetBytes((UInt16)tableId), 0, header, 1, 2);
        return new OutputParquetMessageComposer(tableId, header, pipe!, outputLock, options.PipeMessageSize, cancel.Token);
    }

    /// <summary>
    /// Any exception from reading protocol.Length is logged, and the method returns false with 0.
    /// </summary>
    private bool TryGetProgress(out long progress)
    {
        try
        {
            progress = protocol!.Length;
            return true;
        }
        catch (Exception error)
        {
            log.Warning(error, "get progress failed");
        }

        progress = 0;
        return false;
    }

    /// <summary>
    /// Runs as a timer callback, so it blocks on the async calls with Wait. A message goes out only
    /// when the length has grown: with a stored 0 and a length of 4096, it sends 4096 and stores
    /// it, and the next tick at 4096 sends nothing. After a failure the stored value is unchanged,
    /// so the next tick tries again.
    /// </summary>
    private void SendProgress(object? state)
    {
        var lastLength = ((ValueTypeClass<long>)state!);
        try
        {
            if (TryGetProgress(out long length) && length > lastLength.Value)
            {
                var message = new Messages.ProgressMessage(length);
                using (var stream = CreateOutputMessageComposer(message.MessageId, OutputMessageComposerKind.Other))
                {
                    log.Debug($"progress {length}B ({BinaryNumber.FromValue(length).Beautify()}B)");
                    message.WriteAsync(stream, cancel.Token).Wait();
                    stream.FlushAsync(cancel.Token).Wait();
                }
                lastLength.Value = length;
            }
        }
        catch (Exception error)
        {
            log.Warning(error, "send progress failed");
        }
    }

    private async Task SendEofAsync()
    {
        var message = new Messages.EofMessage();
        using var stream = CreateOutputMessageComposer(message.MessageId, OutputMessageComposerKind.Other);
        await message.WriteAsync(stream, cancel.Token);
        await stream.FlushAsync(cancel.Token);
    }

    /// <summary>
    /// Walks InnerException to the end and reports only the innermost exception.
    /// </summary>
    private async Task SendErrorMessageAsync(Exception exitException)
    {
        Exception detailedMessage = exitException;
        while (detailedMessage.InnerException != null)
        {
            detailedMessage = detailedMessage.InnerException;
        }

        var message = new Messages.ErrorMessage(detailedMessage);
        using var stream = CreateOutputMessageComposer(message.MessageId, OutputMessageComposerKind.Other);
        await message.WriteAsync(stream, cancel.Token);
        await stream.FlushAsync(cancel.Token);
    }

    /// <summary>
    /// Copies the file in 16 KiB chunks into a single MetaData composer, and sends nothing for a
    /// null or missing path. Only the final flush receives the cancel token.
    /// </summary>
    private async Task SendMetaDataAsync(string? metaFilePath)
    {
        if (metaFilePath != null && File.Exists(metaFilePath))
        {
            using var tempFile = File.OpenRead(metaFilePath);
            using var stream = CreateOutputMessageComposer(MessageId.MetaData, OutputMessageComposerKind.Other);
            var buf = new byte[16384];
            while (true)
            {
                int count = tempFile.Read(buf, 0, buf.Length);
                if (count == 0) break;
                if (log.IsEnabled(Serilog.Events.LogEventLevel.Verbose))
                {
                    log.Verbose($"writing metadata chunk {count} bytes");
                }
                await stream.WriteAsync(buf, 0, count);
            }
            log.Verbose("flushing metadata");
            await stream.FlushAsync(cancel.Token);
        }
    }

    /// <summary>
    /// Connects on the local machine for reading and writing and allows the server to impersonate
    /// this client. The timeout comes from AppConfig in whole milliseconds, and any failure is
    /// wrapped in PipeException.
    /// </summary>
    private async Task<NamedPipeClientStream> ConnectToPipeAsync()
    {
        try
        {
            var stream = new NamedPipeClientStream(
                ".",
                options.PipeName,
                PipeDirection.InOut,
                PipeOptions.None,
                TokenImpersonationLevel.Impersonation);
            await stream.ConnectAsync((int)config.GetPipeConnectTimeout().TotalMilliseconds, cancel.Token);
            log.Debug($"pipe {options.PipeName} connected");
            return stream;
        }
        catch (Exception cause)
        {
            throw new PipeException($"failed to connect to pipe {options.PipeName}", cause);
        }
    }

    private void LogTableCounters()
    {
        // Builds one line per id with a nonzero count, and only when Verbose logging is enabled.
        if (log.IsEnabled(Serilog.Events.LogEventLevel.Verbose))
        {
            List<string> parts = [];
            for (int id = 0; id < tableCounter.Length; id++)
            {
                int count = tableCounter[id];
                if (count > 0)
                {
                    parts.Add($"id={id} count={count}");
                }
            }
            log.Verbose("table counter\n" + string.Join("\n", parts));
        }
    }
}
