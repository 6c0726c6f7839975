/*
 * Checks that closing a ParquetSharp parquetizer before it has been given any table writes zero
 * bytes to the consumer stream.
 */
using Selmetra.Fentetra.PqTranslator;

namespace PqTranslator.Tests;

public class ParquetizerSharpTests
{
    [Fact]
    public async Task CloseWithoutAnyTableSendsNothing()
    {
        var parquetizer = new ParquetizerSharp(CancellationToken.None, ParquetSharp.Compression.Snappy, new TempFileProvider(null));
        var consumer = new MemoryStream();

        await parquetizer.CloseAsync(consumer);

        Assert.Equal(0, consumer.Length);
    }
}
