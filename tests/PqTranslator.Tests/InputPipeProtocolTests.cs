/*
 * Sends one framed message over a local named pipe in deliberately split writes, then checks that
 * a single InputPipeProtocol.ReadAsync returns exactly the 4000-byte payload. The writer pauses
 * inside the header and inside the payload, so the reader must wait across partial arrivals of
 * each.
 */
using System.IO.Pipes;
using System.Security.Principal;
using Selmetra.Fentetra.PqTranslator;

namespace PqTranslator.Tests;

public class InputPipeProtocolTests
{
    [Fact]
    public async Task MessageArrivingInPiecesIsReadWhole()
    {
        // A random suffix keeps concurrent test runs from sharing a pipe name.
        string name = "pqtest-" + Guid.NewGuid().ToString("N")[..8];
        await using var server = new NamedPipeServerStream(name, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
        await using var client = new NamedPipeClientStream(".", name, PipeDirection.InOut, PipeOptions.None, TokenImpersonationLevel.Impersonation);
        // Server and client connect concurrently, because each side waits for the other.
        await Task.WhenAll(server.WaitForConnectionAsync(), client.ConnectAsync(5000));
        var payload = Enumerable.Range(0, 4000).Select(i => (byte)i).ToArray();
        var header = new byte[InputPipeMessageHeader.Size];
        InputPipeMessageHeader.Write(0, (uint)payload.Length, InputPipeMessageHeader.EFlags.Eof, header);

        var send = Task.Run(async () =>
        {
            // Splitting the header after 3 bytes, with a pause, makes the reader see an incomplete
            // header first.
            await server.WriteAsync(header.AsMemory(0, 3));
            await Task.Delay(100);
            await server.WriteAsync(header.AsMemory(3));
            await server.WriteAsync(payload.AsMemory(0, 1000));
            await Task.Delay(100);
            await server.WriteAsync(payload.AsMemory(1000));
        });
        var protocol = new InputPipeProtocol(client, 65535);
        // The buffer is larger than the payload, so the returned count n must come from the header
        // length of 4000, not from the buffer size.
        var received = new byte[8000];
        int n = await protocol.ReadAsync(received, 0, received.Length, CancellationToken.None);
        await send;

        Assert.Equal(payload, received[..n]);
    }
}
