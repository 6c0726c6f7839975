// Stand-in host: a small replacement for the program that calls PqTranslatorTool's verb t, which
// is not part of this repository. It owns the green-light and eof-ack named mutexes (on one
// thread), serves the named pipe, starts the tool, sends a FEL file in input messages
// (InputPipeMessageHeader framing) and saves what comes back into a folder:
// table{id}.parquet per big table, fel.raw (the raw FEL stream), meta.fel (the meta file) and
// translator.log (the tool's standard output). It prints progress, error, EOF and the exit code,
// and exits with the tool's exit code.
//
// usage: PipeHost <fel file> <output folder> [--tool <PqTranslatorTool.dll>] [--message-size N] [tool options...]
using System.Diagnostics;
using System.IO.Pipes;
using System.Text;
using Selmetra.Fentetra.PqTranslator;
using Selmetra.Fentetra.PqTranslator.Messages;

namespace Selmetra.Stubs.PipeHost;

internal static class Program
{
    private static async Task<int> Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.Error.WriteLine("usage: PipeHost <fel file> <output folder> [--tool <PqTranslatorTool.dll>] [--message-size N] [tool options...]");
            return 64;
        }
        string felPath = args[0];
        string outFolder = args[1];
        string tool = Path.Combine(AppContext.BaseDirectory, "PqTranslatorTool.dll");
        int messageSize = 65535;
        var toolArgs = new List<string>();
        for (int i = 2; i < args.Length; i++)
        {
            if (args[i] == "--tool" && i + 1 < args.Length)
            {
                tool = args[++i];
            }
            else if (args[i] == "--message-size" && i + 1 < args.Length)
            {
                messageSize = int.Parse(args[++i]);
            }
            else
            {
                toolArgs.Add(args[i]);
            }
        }
        Directory.CreateDirectory(outFolder);

        string id = $"{Environment.ProcessId}-{Random.Shared.Next(100000)}";
        string pipeName = $"pqhost-{id}";
        using var mutexes = new MutexOwner($"pqhost-green-{id}", $"pqhost-eof-{id}");
        await using var server = new NamedPipeServerStream(pipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);

        var start = new ProcessStartInfo
        {
            FileName = tool.EndsWith(".dll", StringComparison.OrdinalIgnoreCase) ? "dotnet" : tool,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false,
        };
        if (tool.EndsWith(".dll", StringComparison.OrdinalIgnoreCase))
        {
            start.ArgumentList.Add(tool);
        }
        foreach (var a in new[] { "t", "--pipe", pipeName, "--message-size", messageSize.ToString(), "--green-light", mutexes.GreenName, "--eof-ack", mutexes.EofName })
        {
            start.ArgumentList.Add(a);
        }
        toolArgs.ForEach(start.ArgumentList.Add);

        using var process = Process.Start(start)!;
        var stdout = process.StandardOutput.ReadToEndAsync();
        var stderr = process.StandardError.ReadToEndAsync();

        mutexes.ReleaseGreenLight();
        using (var connectTimeout = new CancellationTokenSource(TimeSpan.FromSeconds(60)))
        {
            var connect = server.WaitForConnectionAsync(connectTimeout.Token);
            if (await Task.WhenAny(connect, process.WaitForExitAsync()) != connect)
            {
                Console.WriteLine("translator exited before connecting");
            }
        }

        if (server.IsConnected)
        {
            var send = SendAsync(server, felPath, messageSize);
            await ReceiveAsync(server, outFolder, mutexes);
            try
            {
                await send;
            }
            catch (Exception e)
            {
                Console.WriteLine($"sending stopped: {e.Message}");
            }
        }

        await process.WaitForExitAsync();
        await File.WriteAllTextAsync(Path.Combine(outFolder, "translator.log"), await stdout);
        string errorText = await stderr;
        if (errorText.Length > 0)
        {
            Console.WriteLine($"stderr: {errorText}");
        }
        Console.WriteLine($"exit code {process.ExitCode} ({(ExitCode)process.ExitCode})");
        return process.ExitCode;
    }

    /// <summary>
    /// Sends the file in messages of at most messageSize bytes; the last carries the Eof flag.
    /// </summary>
    private static async Task SendAsync(Stream pipe, string felPath, int messageSize)
    {
        await using var fel = File.OpenRead(felPath);
        var message = new byte[InputPipeMessageHeader.Size + messageSize];
        ushort seq = 0;
        while (true)
        {
            int n = await fel.ReadAtLeastAsync(message.AsMemory(InputPipeMessageHeader.Size, messageSize), messageSize, false);
            bool last = fel.Position == fel.Length;
            InputPipeMessageHeader.Write(seq++, (uint)n, last ? InputPipeMessageHeader.EFlags.Eof : 0, message);
            await pipe.WriteAsync(message.AsMemory(0, InputPipeMessageHeader.Size + n));
            if (last)
            {
                break;
            }
        }
        await pipe.FlushAsync();
    }

    /// <summary>
    /// Reads output messages until the Eof message or the end of the pipe and sorts their payloads
    /// by prefix into files.
    /// </summary>
    private static async Task ReceiveAsync(Stream pipe, string outFolder, MutexOwner mutexes)
    {
        var files = new Dictionary<string, FileStream>();
        var headerBuf = new byte[InputPipeMessageHeader.Size];
        var header = new InputPipeMessageHeader(0xffff, 0, 0);
        try
        {
            while (true)
            {
                if (await pipe.ReadAtLeastAsync(headerBuf, headerBuf.Length, false) < headerBuf.Length)
                {
                    Console.WriteLine("pipe closed before EOF");
                    return;
                }
                ushort expected = header.NextSeq;
                header.Set(headerBuf);
                if (header.Seq != expected)
                {
                    throw new InvalidDataException($"sequence {header.Seq} received but {expected} expected");
                }
                var payload = new byte[header.Len];
                await pipe.ReadExactlyAsync(payload);
                switch ((MessageId)payload[0])
                {
                    case MessageId.Parquet:
                        await AppendAsync(files, Path.Combine(outFolder, $"table{BitConverter.ToUInt16(payload, 1)}.parquet"), payload, 3);
                        break;
                    case MessageId.RawFelData:
                        await AppendAsync(files, Path.Combine(outFolder, "fel.raw"), payload, 1);
                        break;
                    case MessageId.MetaData:
                        await AppendAsync(files, Path.Combine(outFolder, "meta.fel"), payload, 1);
                        break;
                    case MessageId.Progress:
                        Console.WriteLine($"progress {BitConverter.ToInt64(payload, 1)}B");
                        break;
                    case MessageId.Error:
                        using (var reader = new BinaryReader(new MemoryStream(payload, 1, payload.Length - 1), Encoding.UTF8))
                        {
                            Console.WriteLine($"error {reader.ReadString()}: {reader.ReadString()}");
                        }
                        break;
                    case MessageId.Eof:
                        Console.WriteLine("EOF");
                        mutexes.ReleaseEofAck();
                        return;
                    default:
                        Console.WriteLine($"unknown message {payload[0]} ({payload.Length}B)");
                        break;
                }
            }
        }
        finally
        {
            foreach (var file in files.Values)
            {
                await file.DisposeAsync();
            }
        }
    }

    private static async Task AppendAsync(Dictionary<string, FileStream> files, string path, byte[] payload, int offset)
    {
        if (!files.TryGetValue(path, out var file))
        {
            file = File.Create(path);
            files.Add(path, file);
        }
        await file.WriteAsync(payload.AsMemory(offset));
    }
}

/// <summary>
/// Creates, owns and releases both named mutexes on one thread of its own, since a mutex can only
/// be released by the thread that owns it.
/// </summary>
internal sealed class MutexOwner : IDisposable
{
    private readonly Thread thread;
    private readonly SemaphoreSlim requests = new(0);
    private readonly ManualResetEventSlim created = new();
    private volatile bool releaseGreen;
    private volatile bool releaseEof;
    private volatile bool done;

    public string GreenName { get; }
    public string EofName { get; }

    public MutexOwner(string greenName, string eofName)
    {
        GreenName = greenName;
        EofName = eofName;
        thread = new Thread(Run) { IsBackground = true, Name = "mutex owner" };
        thread.Start();
        created.Wait();
    }

    public void ReleaseGreenLight()
    {
        releaseGreen = true;
        requests.Release();
    }

    public void ReleaseEofAck()
    {
        releaseEof = true;
        requests.Release();
    }

    private void Run()
    {
        using var green = new Mutex(true, GreenName);
        using var eof = new Mutex(true, EofName);
        created.Set();
        bool greenOwned = true;
        bool eofOwned = true;
        while (!done)
        {
            requests.Wait();
            if (releaseGreen && greenOwned)
            {
                green.ReleaseMutex();
                greenOwned = false;
            }
            if (releaseEof && eofOwned)
            {
                eof.ReleaseMutex();
                eofOwned = false;
            }
        }
        if (greenOwned)
        {
            green.ReleaseMutex();
        }
        if (eofOwned)
        {
            eof.ReleaseMutex();
        }
    }

    public void Dispose()
    {
        done = true;
        requests.Release();
        thread.Join();
    }
}
