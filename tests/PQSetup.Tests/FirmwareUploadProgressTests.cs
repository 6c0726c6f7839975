using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Selmetra.PQSetup.Models;

namespace PQSetup.Tests;

/// <summary>
/// The firmware upload body reports its progress as (segment, segment count), which the
/// Instrument tab turns into segment * 100 / count percent, then (-1, 1) when all is sent.
/// </summary>
public class FirmwareUploadProgressTests
{
    [Theory]
    [InlineData(100, 1)]      // under one 4 KiB segment: the count must not be 0
    [InlineData(4096, 1)]
    [InlineData(10000, 3)]    // a partial last segment still counts, so progress never passes 100 %
    public async Task Upload_reports_every_segment_within_the_count_then_the_end_signal(int fileLength, int segments)
    {
        var reports = new List<(int Segment, int Count)>();
        using var file = new MemoryStream(new byte[fileLength]);
        using var content = new HttpContentWithProgress(file, (segment, count) => reports.Add((segment, count)));
        using var sent = new MemoryStream();

        await content.CopyToAsync(sent);

        Assert.Equal(fileLength, sent.Length);
        Assert.Equal(segments + 1, reports.Count);
        for (int i = 0; i < segments; i++)
            Assert.Equal((i + 1, segments), reports[i]);
        Assert.Equal((-1, 1), reports[segments]);
    }
}
