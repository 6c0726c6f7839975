/*
 * Connects a named pipe pair whose server end never writes, then runs InputDataCopy.Create on the
 * client end with a one-second timeout. The copy must fail with a PipeException whose message
 * mentions the timeout, and no file may be left at the target path.
 */
using System.IO.Pipes;
using System.Security.Principal;
using Selmetra.Fentetra.PqTranslator;

namespace PqTranslator.Tests;

public class InputDataCopyTests
{
    [Fact]
    public async Task ReadThatHangsPastTheTimeoutEndsTheCopyWithPipeError()
    {
        // A random eight-character suffix keeps the pipe name unique when tests run in parallel.
        string name = "pqtest-" + Guid.NewGuid().ToString("N")[..8];
        await using var server = new NamedPipeServerStream(name, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
        await using var client = new NamedPipeClientStream(".", name, PipeDirection.InOut, PipeOptions.None, TokenImpersonationLevel.Impersonation);
        // The server's wait only completes once the client connects, so both ends connect at the
        // same time.
        await Task.WhenAll(server.WaitForConnectionAsync(), client.ConnectAsync(5000));
        var path = Path.Combine(Path.GetTempPath(), name);

        // The server never writes, so the first read hangs.
        var copy = Task.Run(() => InputDataCopy.Create(new InputPipeProtocol(client, 65535), 65535, path, true, TimeSpan.FromSeconds(1), CancellationToken.None));

        // If the copy never ends, WaitAsync throws TimeoutException, not PipeException, so a hang
        // fails the test instead of blocking it.
        var error = await Assert.ThrowsAsync<PipeException>(() => copy.WaitAsync(TimeSpan.FromSeconds(30)));
        Assert.Contains("timeout", error.Message);
        Assert.False(File.Exists(path));
    }
}
