/*
 * Drives OhcoReader over streams from FelBuilder and checks which tables reach the callbacks, in
 * what order and at what positions. Further tests cover the file header, Filter, adopted tables,
 * MaxSize and Stop, and how the choice returned by OnError decides between skipping and throwing.
 * Others show that a stream ending without FIN ends normally, that a file from OhcoFileWriter
 * reads back with the same headers, and that sample.fel reads to its end through a stream that
 * cannot seek and returns short reads. Most tests go through RunCollect, which records each
 * delivered table with its id and start position.
 */
using Selmetra.Fentetra.Lib.Marshalling;
using Selmetra.Fentetra.Lib.Ohco.Reader;
using Selmetra.Fentetra.Lib.Ohco.Reader.Errors;
using Selmetra.Fentetra.Lib.Ohco.Tables;
using Selmetra.Fentetra.Lib.Ohco.Types;
using static Selmetra.Fentetra.Lib.Ohco.Tests.FelBuilder;

namespace Selmetra.Fentetra.Lib.Ohco.Tests;

public class OhcoReaderTests
{
    private static OhcoReader Reader(byte[] bytes) => new(new MemoryStream(bytes), CancellationToken.None);

    /// <summary>
    /// Installs a synchronous OnTable callback that asserts the block matches the header's
    /// PayloadLength, records id, start position and table, and returns the same response for every
    /// table.
    /// </summary>
    private static List<(OhcoTableId Id, long Pos, IOhcoTable Table)> RunCollect(OhcoReader reader,
        OhcoReader.TableCallbackRsp rsp = OhcoReader.TableCallbackRsp.Default)
    {
        var seen = new List<(OhcoTableId, long, IOhcoTable)>();
        reader.OnTable = (head, pos, table, block) =>
        {
            Assert.Equal(head.PayloadLength, block.Length);
            seen.Add((head.TableId, pos, table));
            return rsp;
        };
        reader.Run();
        return seen;
    }

    [Fact]
    public void Run_reads_fixed_custom_and_grouped_tables_in_order_and_stops_after_FIN()
    {
        // Seven bytes after FIN are left for the reader to ignore.
        var bytes = new FelBuilder()
            .Table(Row107(0), T0)
            .Table(Row104(0, 2), T0)
            .Table(Row89(1), T0)
            .Table(Fin(T0), T0)
            .Bytes([1, 2, 3, 4, 5, 6, 7])
            .ToArray();
        using var reader = Reader(bytes);
        var seen = RunCollect(reader);

        Assert.Equal([OhcoTableId.Session3SecEnergyPqV2, OhcoTableId.EventRecordedHalfCyclePqV2,
            OhcoTableId.Session10SecEnergyPq, OhcoTableId.Fin], seen.Select(s => s.Id));
        Assert.Equal(0, seen[0].Pos);
        // The second table starts after the 16-byte header and the 8028-byte payload of the 107
        // row.
        Assert.Equal(16 + 8028, seen[1].Pos);
        var t107 = (OhcoTable107)seen[0].Table;
        // Rebuilding Row107(0) gives the expected values, here the last entries of the 51-entry
        // harmonics and of the 12-entry phase angles.
        Assert.Equal(Row107(0).voltage_harm.c[50].max, t107.voltage_harm.c[50].max);
        Assert.Equal(Row107(0).current_harm_phase_angle.n[11].avg, t107.current_harm_phase_angle.n[11].avg);
        var t104 = (OhcoTable104)seen[1].Table;
        Assert.Equal(2u, t104.sample_count);
        Assert.Equal(233f, t104.hcycle_samples[1].voltage_sample[3].value);
        Assert.Equal(4, t104.padding.Length);
        Assert.Equal(50.01f, ((OhcoTable89)seen[2].Table).frequency);
        // Row89(1) ends 20 s after T0.
        Assert.Equal(T0, ((OhcoTable89)seen[2].Table).timestamp_end.AsDateTime.AddSeconds(-20));
        // Position stops at the end of FIN, before the 7 extra bytes.
        Assert.Equal(bytes.Length - 7, reader.Position);
        Assert.Equal(1, reader.Counter.Tables[OhcoTableId.Fin]);
    }

    [Fact]
    public async Task RunAsync_reads_the_file_header_filters_data_tables_and_hands_adopted_tables_over()
    {
        var bytes = new FelBuilder()
            .FileHeader(new OhcoFileHeader { Mode = 1, Begin = OhcoTimestamp.FromDateTime(T0) })
            .Table(Row89(0), T0)
            .Table(Row104(0, 1), T0)
            .Table(new OhcoTable37 { __version = 7, __extra = [] }, T0)
            .Table(Row89(1), T0)
            .Table(Fin(T0), T0)
            .ToArray();
        using var reader = Reader(bytes);
        // The stream starts with a file header, which OnFileHeaderAsync receives once.
        reader.Options.HasFileHeader = true;
        // With only table 89 in the filter, the 104 row is neither delivered nor counted, while
        // VerCpu and FIN still reach the callback.
        reader.Filter.Add(OhcoTableId.Session10SecEnergyPq);
        OhcoFileHeader fileHeader = null;
        var seen = new List<IOhcoTable>();
        reader.OnFileHeaderAsync = h => { fileHeader = h; return Task.CompletedTask; };
        reader.OnTableAsync = (head, pos, table, block) =>
        {
            seen.Add(table);
            return Task.FromResult(OhcoReader.TableCallbackRsp.TableAdopted);
        };
        await reader.RunAsync();

        Assert.Equal(T0, fileHeader.Begin.AsDateTime);
        Assert.Equal(1, reader.Counter.FileHeaders);
        Assert.Equal([OhcoTableId.Session10SecEnergyPq, OhcoTableId.VerCpu, OhcoTableId.Session10SecEnergyPq, OhcoTableId.Fin],
            seen.Select(t => t.Id));
        // Each adopted table is its own object, so the two rows of 89 are distinct instances.
        Assert.NotSame(seen[0], seen[2]);
        Assert.Equal(50f, ((OhcoTable89)seen[0]).frequency);
        Assert.Equal(7u, ((OhcoTable37)seen[1]).__version);
        Assert.False(reader.Counter.Tables.HasTable(OhcoTableId.EventRecordedHalfCyclePqV2));
    }

    [Fact]
    public void MaxSize_and_Stop_end_the_run_between_tables()
    {
        // Each 89 table is 32 bytes: 16 header and 16 payload.
        var bytes = new FelBuilder().Table(Row89(0), T0).Table(Row89(1), T0).Table(Row89(2), T0).Table(Fin(T0), T0).ToArray();
        using var limited = Reader(bytes);
        // The limit is checked between tables: after the first table the position is 32, below 40,
        // so the second is read whole; at 64 the run ends, giving two tables.
        limited.Options.MaxSize = 40;
        Assert.Equal(2, RunCollect(limited).Count);

        using var stopped = Reader(bytes);
        Assert.Single(RunCollect(stopped, OhcoReader.TableCallbackRsp.Stop));
        // Stop from the callback ends the run right after that table, at 32.
        Assert.Equal(32, stopped.Position);
    }

    [Fact]
    public void Unknown_id_and_corrupted_payload_are_skipped_on_Ignore_and_thrown_on_Cancel()
    {
        // Three bad tables come before a good one: an id the reader does not know, an 89 header
        // over 12 instead of 16 payload bytes, and a 104 header over only 10 bytes.
        var bytes = new FelBuilder()
            .Table(OhcoTableId.SelectiveDownloadInfo, new byte[12], T0)
            .Table(OhcoTableId.Session10SecEnergyPq, new byte[12], T0)
            .Table(OhcoTableId.EventRecordedHalfCyclePqV2, new byte[10], T0)
            .Table(Row89(0), T0)
            .Table(Fin(T0), T0)
            .ToArray();
        using var ignoring = Reader(bytes);
        var errors = new List<OhcoError>();
        ignoring.OnError = e => { errors.Add(e); return OhcoReader.ErrorAction.Ignore; };
        var seen = RunCollect(ignoring);
        // On Ignore each bad table is reported and skipped and reading goes on, so only Row89(0)
        // and FIN are delivered.
        Assert.Equal([OhcoTableId.Session10SecEnergyPq, OhcoTableId.Fin], seen.Select(s => s.Id));
        Assert.Equal([OhcoErrorCode.UnknownTableId, OhcoErrorCode.CorruptedTablePayload, OhcoErrorCode.CorruptedTablePayload],
            errors.Select(e => e.Code));
        // The short 89 table starts at 28, right after the 16-byte header and 12-byte payload of
        // the first table.
        Assert.Equal(28, errors[1].Position);
        Assert.Equal("awaiting 16B, delivered 12B", errors[1].Description);

        using var cancelling = Reader(bytes);
        cancelling.OnError = _ => OhcoReader.ErrorAction.Cancel;
        // Cancel turns the first error into an OhcoReaderException of type OhcoError.
        var ex = Assert.Throws<OhcoReaderException>(() => RunCollect(cancelling));
        Assert.Equal(OhcoReaderException.EType.OhcoError, ex.Type);
        Assert.Equal(OhcoErrorCode.UnknownTableId, ex.OhcoError.Code);

        // Starting at the short 89 table with no OnError set, the corrupted payload throws.
        using var silent = Reader(bytes.Skip(28).ToArray());
        Assert.Equal(OhcoErrorCode.CorruptedTablePayload, Assert.Throws<OhcoReaderException>(() => RunCollect(silent)).OhcoError.Code);
    }

    [Fact]
    public void Corrupted_header_is_reported_and_ends_the_run_even_on_Ignore()
    {
        // A table with id 0 and a 4-byte payload gives a header the reader rejects.
        var bytes = new FelBuilder().Table(Row89(0), T0).Table(0, new byte[4], T0).Table(Fin(T0), T0).ToArray();
        using var reader = Reader(bytes);
        var errors = new List<OhcoError>();
        reader.OnError = e => { errors.Add(e); return OhcoReader.ErrorAction.Ignore; };
        // Unlike a payload error, Ignore does not let the run go on: it throws with type
        // UnknownError, and the reported error carries no header.
        var ex = Assert.Throws<OhcoReaderException>(() => RunCollect(reader));
        Assert.Equal(OhcoReaderException.EType.UnknownError, ex.Type);
        Assert.Equal(OhcoErrorCode.CorruptedTableHeader, Assert.Single(errors).Code);
        Assert.Null(errors[0].Header);
        // The progress in the exception stands right after the one good table.
        Assert.Equal(32, ex.Progress.Position);
        Assert.Equal(1, ex.Progress.Counter.Tables.Total);
    }

    [Fact]
    public void Stream_ending_without_FIN_is_a_normal_end_and_a_torn_table_is_a_corrupted_payload()
    {
        var bytes = new FelBuilder().Table(Row89(0), T0).Table(Row89(1), T0).ToArray();
        using var whole = Reader(bytes);
        Assert.Equal(2, RunCollect(whole).Count);

        // Cutting the last 4 bytes tears the second table; on Ignore only the first is delivered
        // and no exception escapes.
        using var torn = Reader(bytes[..^4]);
        torn.OnError = _ => OhcoReader.ErrorAction.Ignore;
        Assert.Single(RunCollect(torn));
    }

    [Fact]
    public async Task OhcoFileWriter_file_reads_back_with_the_same_headers_and_tables()
    {
        var input = new FelBuilder()
            .Table(new OhcoTable16 { Bytes = Unicode("Unit", 16) }, T0)
            .Table(Row104(0, 2), T0.AddSeconds(1))
            .Table(Fin(T0), T0.AddSeconds(2))
            .ToArray();
        var path = Path.GetTempFileName();
        try
        {
            // Copies each table header and block of the input into a new file through
            // OhcoFileWriter, then finalizes it in Recording mode with begin T0 and end T0+1 s.
            using (var file = Platform.ClrTypes.BinaryStream.CreateAndTakeOwnership(File.Create(path)))
            {
                var writer = await OhcoFileWriter.CreateAsync(file);
                using var source = Reader(input);
                source.OnTableAsync = async (head, pos, table, block) =>
                {
                    await writer.AddAsync(head, block);
                    return OhcoReader.TableCallbackRsp.Default;
                };
                await source.RunAsync();
                await writer.FinalizeAsync(OhcoFileWriter.FinalizeMode.Recording, T0, T0.AddSeconds(1));
            }

            // FromFile reports the file header here without Options.HasFileHeader being set.
            using var reader = OhcoReader.FromFile(new FileInfo(path), CancellationToken.None);
            OhcoFileHeader fileHeader = null;
            reader.OnFileHeader = h => fileHeader = h;
            var heads = new List<(OhcoTableId, uint, DateTime)>();
            var tables = new List<IOhcoTable>();
            reader.OnTable = (head, pos, table, block) =>
            {
                heads.Add((head.TableId, head.Length, head.Timestamp.AsDateTime));
                tables.Add(table);
                return OhcoReader.TableCallbackRsp.TableAdopted;
            };
            reader.Run();

            Assert.Equal((uint)OhcoFileWriter.FinalizeMode.Recording, fileHeader.Mode);
            Assert.Equal(T0, fileHeader.Begin.AsDateTime);
            Assert.Equal(T0.AddSeconds(1), fileHeader.End.AsDateTime);
            // Lengths include the 16-byte header: 16 + 16 for the unit name; for the 104 row 8
            // timestamp, 4 count, 2 samples of 8 entries of 8 bytes and 4 padding, 160 in all; 32
            // payload bytes for FIN.
            Assert.Equal([(OhcoTableId.UnitName, 32u, T0), (OhcoTableId.EventRecordedHalfCyclePqV2, 16u + 8 + 4 + 2 * 64 + 4, T0.AddSeconds(1)),
                (OhcoTableId.Fin, 16u + 32, T0.AddSeconds(2))], heads);
            Assert.Equal("Unit", ((OhcoTable16)tables[0]).UnitName);
            // Current entry 1 of sample 0 holds 5 + 1.
            Assert.Equal(6f, ((OhcoTable104)tables[1]).hcycle_samples[0].current_sample[1].value);
            // The whole file, file header included, is read.
            Assert.Equal(new FileInfo(path).Length, reader.Position);
        }
        finally
        {
            File.Delete(path);
        }
    }

    [Fact]
    public void Sample_fel_in_tests_data_is_the_builders_sample_and_reads_to_FIN()
    {
        var path = Path.Combine(AppContext.BaseDirectory, "sample.fel");
        // With OHCO_WRITE_SAMPLE set to a path, the builder's sample is first written there;
        // either way the sample.fel next to the test assembly must equal Sample() byte for byte.
        if (Environment.GetEnvironmentVariable("OHCO_WRITE_SAMPLE") is { Length: > 0 } target)
            File.WriteAllBytes(target, Sample());
        var bytes = File.ReadAllBytes(path);
        Assert.Equal(Sample(), bytes);
        // Read as 004 reads a pipe: not seekable, and each read returns at most 7 bytes.
        using var reader = new OhcoReader(new TrickleStream(bytes), CancellationToken.None);
        var seen = RunCollect(reader);
        // 3 small tables, 6 rows of 89 and 107, 2 rows of 104 and FIN.
        Assert.Equal(12, seen.Count);
        Assert.Equal("PQ Sample", ((OhcoTable16)seen[0].Table).UnitName);
        // Position counts every byte even when the bytes arrive at most 7 at a time.
        Assert.Equal(bytes.Length, reader.Position);
    }

    private class TrickleStream(byte[] bytes) : MemoryStream(bytes)
    {
        public override bool CanSeek => false;

        public override int Read(byte[] buffer, int offset, int count) => base.Read(buffer, offset, Math.Min(count, 7));
    }
}
