/*
 * Runs the built tools as child dotnet processes and checks their exit codes, their stdout and the
 * files they leave behind. Expected counts come from OhcoReader passes over the same input bytes:
 * Big table rows must match the rows of the table*.parquet files, and the other tables must match
 * the tables in meta.fel. The raw stream is checked by running the "d" job and comparing the
 * result with the input byte for byte. Every temporary folder comes from NewFolder and is deleted
 * in Dispose after each test.
 */
using System.Diagnostics;
using ParquetSharp;
using Selmetra.Fentetra.Lib.Ohco.Reader;
using Selmetra.Fentetra.Lib.Ohco.Tables;

namespace PqTranslator.Tests;

/// <summary>
/// The jobs of PqTranslatorTool run as processes: t through the stand-in host (stubs/PipeHost),
/// d on the raw stream t sent, and p.
/// </summary>
public class TranslatorJobTests : IDisposable
{
    private static readonly string Bin = AppContext.BaseDirectory;
    private static readonly string Sample = Path.Combine(Bin, "data", "sample.fel");
    /// <summary>
    /// Every folder created by NewFolder, kept so Dispose can remove them.
    /// </summary>
    private readonly List<string> folders = [];

    /// <summary>
    /// Deletes each folder recursively, together with the outputs the processes wrote into it.
    /// </summary>
    public void Dispose() => folders.ForEach(f => Directory.Delete(f, true));

    [Theory]
    [InlineData("None", "Net")]
    [InlineData("GZipStream", "Sharp")]
    [InlineData("Lzma", "Net")]
    [InlineData("DiscardData", "Sharp")]
    public async Task TranslateSendsParquetMetaAndRawThatDecompressesToTheInput(string cf, string pq)
    {
        var dir = NewFolder();
        var fel = Path.Combine(dir, "large.fel");
        File.WriteAllBytes(fel, await LargeFelAsync());
        var (exit, output, _) = await RunAsync("PipeHost.dll", fel, dir, "--cf", cf, "--pq", pq);

        Assert.Equal(0, exit);
        Assert.Contains("progress", output);
        Assert.Contains("EOF", output);
        // A limit of long.MaxValue counts every table in the input.
        var (bigRows, smallTables) = await CountTablesAsync(File.ReadAllBytes(fel), long.MaxValue);
        Assert.Equal(bigRows, ParquetRows(dir));
        Assert.Equal(smallTables, await CountMetaTablesAsync(Path.Combine(dir, "meta.fel")));

        var raw = Path.Combine(dir, "fel.raw");
        // With DiscardData, no raw file may be written, so there is nothing to decompress.
        if (cf == "DiscardData")
        {
            Assert.False(File.Exists(raw));
            return;
        }
        var restored = Path.Combine(dir, "restored.fel");
        // The "d" job must restore the exact input bytes from fel.raw, whichever compression was
        // used.
        var (dExit, _, _) = await RunAsync("PqTranslatorTool.dll", "d", "-i", raw, "-o", restored);
        Assert.Equal(0, dExit);
        Assert.Equal(File.ReadAllBytes(fel), File.ReadAllBytes(restored));
    }

    [Fact]
    public async Task DownloadModeCopiesTheInputFirstAndSendsTheSameOutputs()
    {
        var fel = Path.Combine(NewFolder(), "large.fel");
        File.WriteAllBytes(fel, await LargeFelAsync());
        var (off, on, tmp) = (NewFolder(), NewFolder(), NewFolder());
        Assert.Equal(0, (await RunAsync("PipeHost.dll", fel, off, "--dm", "0")).exit);
        // The same input is translated with download mode off and on; the second run also gets a
        // temp folder and "--tmpd" "0".
        Assert.Equal(0, (await RunAsync("PipeHost.dll", fel, on, "--dm", "1", "--tmp", tmp, "--tmpd", "0")).exit);

        // With download mode on, the input is first copied to "input" in the temp folder, and that
        // copy must equal the source file.
        Assert.Equal(File.ReadAllBytes(fel), File.ReadAllBytes(Path.Combine(tmp, "input")));
        // File names are sorted so both arrays line up; translator.log is left out of the
        // comparison.
        string[] Outputs(string dir) => Directory.GetFiles(dir).Select(Path.GetFileName).Where(n => n != "translator.log").Order().ToArray()!;
        // Ensures that the raw output exists, so the comparison is not between two empty lists.
        Assert.Contains("fel.raw", Outputs(off));
        Assert.Equal(Outputs(off), Outputs(on));
        foreach (var name in Outputs(off))
        {
            Assert.Equal(File.ReadAllBytes(Path.Combine(off, name)), File.ReadAllBytes(Path.Combine(on, name)));
        }
    }

    /// <summary>
    /// The sample with its last Big table repeated to over 1 MiB, so the input takes many full-size
    /// pipe messages and the raw stream more than one compression block.
    /// </summary>
    private static async Task<byte[]> LargeFelAsync()
    {
        var sample = File.ReadAllBytes(Sample);
        var tables = new List<(long pos, int length, bool big)>();
        using (var reader = new OhcoReader(new MemoryStream(sample), CancellationToken.None))
        {
            // Records each table's start position, its length and whether it is Big.
            reader.OnTableAsync = (head, pos, table, block) =>
            {
                tables.Add((pos, (int)head.Length, head.TableId.Kind() == OhcoTableKind.Big));
                return Task.FromResult(OhcoReader.TableCallbackRsp.Default);
            };
            await reader.RunAsync();
        }
        var last = tables.Last(t => t.big);
        int end = (int)(last.pos + last.length);
        var large = new MemoryStream();
        large.Write(sample, 0, end);
        // Appends copies of the last Big table until the stream reaches at least 1,300,000 bytes;
        // the tail after that table is written afterwards, so the file still ends as the sample
        // does.
        while (large.Length < 1_300_000)
        {
            large.Write(sample, (int)last.pos, last.length);
        }
        large.Write(sample, end, sample.Length - end);
        return large.ToArray();
    }

    [Fact]
    public async Task CorruptedTableSendsErrorThenEofAndKeepsTheRowsBefore()
    {
        var fel = File.ReadAllBytes(Sample);
        // Index 2 is the third Big table, because the index counts from zero.
        long corruptAt = await PositionOfBigTableAsync(fel, 2);
        // A table id of 0 makes the header invalid, which the reader cannot step over.
        fel[corruptAt] = 0;
        fel[corruptAt + 1] = 0;
        var dir = NewFolder();
        var corrupted = Path.Combine(dir, "corrupted.fel");
        File.WriteAllBytes(corrupted, fel);

        var (exit, output, _) = await RunAsync("PipeHost.dll", corrupted, dir);

        Assert.Equal(1, exit); // ExitCode.TranslatorFailed
        int error = output.IndexOf("error ", StringComparison.Ordinal);
        // "error " must appear, and must appear before "EOF"; the whole output is the failure
        // message.
        Assert.True(error >= 0 && error < output.IndexOf("EOF", StringComparison.Ordinal), output);
        Assert.Contains("stderr: ", output);
        // Counts only the Big tables that start before the corrupted one; the reader's failure on
        // the broken header is swallowed inside CountTablesAsync.
        var (bigRowsBefore, _) = await CountTablesAsync(fel, corruptAt);
        Assert.True(bigRowsBefore > 0);
        Assert.Equal(bigRowsBefore, ParquetRows(dir));
    }

    [Fact]
    public async Task ProfilerReportsUntilStdinEnds()
    {
        using var process = Start("PqTranslatorTool.dll", "p");
        string line;
        // Reads stdout until a line containing "perf " appears or the stream ends.
        while ((line = await process.StandardOutput.ReadLineAsync()) != null && !line.Contains("perf "))
        {
        }
        // A null line means the stream ended before any report was seen.
        Assert.NotNull(line);
        // Closing stdin is what must make the profiler exit with code 0.
        process.StandardInput.Close();
        // Cancels the wait after 30 s, so a profiler that keeps running fails the test instead of
        // hanging it.
        await process.WaitForExitAsync(new CancellationTokenSource(TimeSpan.FromSeconds(30)).Token);
        Assert.Equal(0, process.ExitCode);
    }

    private string NewFolder()
    {
        var dir = Path.Combine(Path.GetTempPath(), "pqtests-" + Guid.NewGuid().ToString("N")[..8]);
        Directory.CreateDirectory(dir);
        folders.Add(dir);
        return dir;
    }

    private static Process Start(string dll, params string[] args)
    {
        // All three streams are redirected: the profiler test needs stdin to close it, and
        // RunAsync needs stdout and stderr.
        var start = new ProcessStartInfo("dotnet")
        {
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            RedirectStandardInput = true,
            UseShellExecute = false,
        };
        // ArgumentList passes each argument separately, so paths containing spaces need no
        // quoting.
        start.ArgumentList.Add(Path.Combine(Bin, dll));
        foreach (var a in args)
        {
            start.ArgumentList.Add(a);
        }
        return Process.Start(start)!;
    }

    private static async Task<(int exit, string output, string error)> RunAsync(string dll, params string[] args)
    {
        using var process = Start(dll, args);
        // Both streams are drained before waiting for exit, so a full output pipe cannot block the
        // child and stall the wait.
        var output = process.StandardOutput.ReadToEndAsync();
        var error = process.StandardError.ReadToEndAsync();
        // A run longer than 3 minutes cancels the wait and fails the test.
        await process.WaitForExitAsync(new CancellationTokenSource(TimeSpan.FromMinutes(3)).Token);
        return (process.ExitCode, await output, await error);
    }

    /// <summary>
    /// Rows of the Big tables and the number of the other tables that start before the limit.
    /// </summary>
    private static async Task<(long bigRows, int smallTables)> CountTablesAsync(byte[] fel, long limit)
    {
        long big = 0;
        int small = 0;
        using var reader = new OhcoReader(new MemoryStream(fel), CancellationToken.None);
        reader.OnTableAsync = (head, pos, table, block) =>
        {
            if (pos < limit)
            {
                if (head.TableId.Kind() == OhcoTableKind.Big) big++;
                else small++;
            }
            return Task.FromResult(OhcoReader.TableCallbackRsp.Default);
        };
        // With a real limit, a read failure, such as the corrupted header, is ignored and the
        // counts so far are returned; with long.MaxValue, any failure propagates.
        try
        {
            await reader.RunAsync();
        }
        catch when (limit != long.MaxValue)
        {
        }
        return (big, small);
    }

    private static async Task<long> PositionOfBigTableAsync(byte[] fel, int index)
    {
        long found = -1;
        int seen = 0;
        using var reader = new OhcoReader(new MemoryStream(fel), CancellationToken.None);
        reader.OnTableAsync = (head, pos, table, block) =>
        {
            // seen counts only Big tables and is compared before its increment, which makes index
            // zero-based.
            if (head.TableId.Kind() == OhcoTableKind.Big && seen++ == index)
            {
                found = pos;
            }
            return Task.FromResult(OhcoReader.TableCallbackRsp.Default);
        };
        await reader.RunAsync();
        // Fails if no Big table has that index; position 0 is rejected as well.
        Assert.True(found > 0);
        return found;
    }

    private static async Task<int> CountMetaTablesAsync(string path)
    {
        int count = 0;
        using var reader = OhcoReader.FromFile(new FileInfo(path), CancellationToken.None);
        reader.OnTableAsync = (head, pos, table, block) =>
        {
            count++;
            return Task.FromResult(OhcoReader.TableCallbackRsp.Default);
        };
        await reader.RunAsync();
        return count;
    }

    private static long ParquetRows(string dir)
    {
        long rows = 0;
        // Sums the row count stored in each parquet file's metadata, so no rows are read.
        foreach (var file in Directory.GetFiles(dir, "table*.parquet"))
        {
            using var reader = new ParquetFileReader(file);
            rows += reader.FileMetaData.NumRows;
        }
        return rows;
    }
}
