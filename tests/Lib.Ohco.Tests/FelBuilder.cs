/*
 * Builds FEL byte streams in memory for the reader tests. Each table is written as an
 * OhcoTableHeader (id, total length, timestamp) followed by its payload. Payload writes some table
 * types field by field with a little-endian BinaryWriter and hands every other type to
 * OhcoFileWriter.ToBytes. The static row factories derive all field values from an index and the
 * fixed start time T0, so a test can rebuild the same row and compare it with what the reader
 * returns. Sample chains them into the stream that sample.fel must equal.
 */
using System.Text;
using Selmetra.Fentetra.Lib.Ohco.Tables;
using Selmetra.Fentetra.Lib.Ohco.Types;
using Selmetra.Fentetra.Lib.Ohco.Types.Groups;

namespace Selmetra.Fentetra.Lib.Ohco.Tests;

/// <summary>
/// Builds FEL bytes by marshalling table objects: fixed tables by their layout, custom-set tables
/// field by field in their Set order, each behind an OhcoTableHeader.
/// </summary>
public class FelBuilder
{
    public static readonly DateTime T0 = new(2024, 1, 2, 3, 4, 5, DateTimeKind.Utc);

    private readonly MemoryStream stream = new();

    public byte[] ToArray() => stream.ToArray();

    public FelBuilder Bytes(byte[] bytes)
    {
        stream.Write(bytes);
        return this;
    }

    public FelBuilder FileHeader(OhcoFileHeader header) => Bytes(OhcoFileWriter.ToBytes(header));

    /// <summary>
    /// The header's Length counts the header as well as the payload unless length is given, in
    /// which case that value is written unchanged, whatever the payload size.
    /// </summary>
    public FelBuilder Table(OhcoTableId id, byte[] payload, DateTime time, uint? length = null)
    {
        Bytes(OhcoFileWriter.ToBytes(new OhcoTableHeader
        {
            TableId = id,
            Length = length ?? (uint)(OhcoTableHeader.SizeOf + payload.Length),
            Timestamp = OhcoTimestamp.FromDateTime(time)
        }));
        return Bytes(payload);
    }

    /// <summary>
    /// Takes the id from the table and serialises its payload with Payload.
    /// </summary>
    public FelBuilder Table(IOhcoTable table, DateTime time) => Table(table.Id, Payload(table), time);

    public static byte[] Payload(IOhcoTable table)
    {
        var ms = new MemoryStream();
        var w = new BinaryWriter(ms);
        switch (table)
        {
            case OhcoTable16 t:
                w.Write(t.Bytes);
                break;
            case OhcoTableVersion t:
                // BinaryWriter.Write(byte[]) writes the raw bytes with no length prefix, so only
                // the table length marks where __extra ends.
                w.Write(t.__version);
                w.Write(t.__extra);
                break;
            case OhcoTable49 t:
                w.Write(t.body_length_hi);
                w.Write(t.body_length_lo);
                w.Write(t.end.AsFileTime);
                w.Write(t.reserved2);
                w.Write(t.inuse_size);
                // A null reserved3 writes nothing, so the payload is 8 bytes shorter than with the
                // 8-byte array Fin sets.
                w.Write(t.reserved3 ?? []);
                break;
            case OhcoTable104 t:
                w.Write(t.timestamp_end.AsFileTime);
                w.Write(t.sample_count);
                // Each half-cycle sample writes its voltage entries and then its current entries,
                // each entry as time_offset then value; Row104 gives 4 of each, so a sample is 8
                // entries.
                foreach (var s in t.hcycle_samples)
                {
                    foreach (var d in s.voltage_sample.Concat(s.current_sample))
                    {
                        w.Write(d.time_offset);
                        w.Write(d.value);
                    }
                }
                w.Write(t.padding ?? []);
                break;
            default:
                // Any other table is marshalled by its fixed layout.
                return OhcoFileWriter.ToBytes(table);
        }
        // Flush so everything the writer holds is in ms before ToArray copies it.
        w.Flush();
        return ms.ToArray();
    }

    public static byte[] Unicode(string text, int size) =>
        Encoding.Unicode.GetBytes(text + "\0").Concat(new byte[size]).Take(size).ToArray();

    /// <summary>
    /// Row i ends 10 s × (i+1) after T0 and has frequency 50 + i/100, so row 1 ends at T0+20 s with
    /// 50.01.
    /// </summary>
    public static OhcoTable89 Row89(int i) => new()
    {
        timestamp_end = OhcoTimestamp.FromDateTime(T0.AddSeconds(10 * (i + 1))),
        status_flagging = (uint)i,
        frequency = 50f + i / 100f
    };

    /// <summary>
    /// Sample s has time_offset s×10000 in all its entries; voltage entries p = 0..3 hold 230+p and
    /// current entries 5+p, so sample 1's last voltage entry is 233.
    /// </summary>
    public static OhcoTable104 Row104(int i, int samples) => new()
    {
        timestamp_end = OhcoTimestamp.FromDateTime(T0.AddSeconds(i + 1)),
        sample_count = (uint)samples,
        hcycle_samples = Enumerable.Range(0, samples).Select(s => new RecordedHalfCycleSampleV2
        {
            voltage_sample = Enumerable.Range(0, 4).Select(p => new HalfCycleData { time_offset = (uint)(s * 10000), value = 230f + p }).ToArray(),
            current_sample = Enumerable.Range(0, 4).Select(p => new HalfCycleData { time_offset = (uint)(s * 10000), value = 5f + p }).ToArray()
        }).ToArray(),
        padding = new byte[4]
    };

    public static OhcoTable107 Row107(int i)
    {
        // H(n, v) gives n entries where entry h has min v/(h+1), avg min+0.5 and max min+1; 51
        // entries serve the harmonic tables, 12 the phase angles.
        X[] H(int n, float v) => Enumerable.Range(0, n).Select(h => new X { min = v / (h + 1), max = v / (h + 1) + 1, avg = v / (h + 1) + 0.5f }).ToArray();
        return new OhcoTable107
        {
            timestamp_end = OhcoTimestamp.FromDateTime(T0.AddSeconds(3 * (i + 1))),
            status_flagging = (uint)i,
            voltage_thc_50_rms = new P4X { a = new X { avg = 2.5f } },
            voltage_harm = new P4H50X { a = H(51, 230 + i), b = H(51, 231), c = H(51, 232), n = H(51, 1) },
            current_harm = new P4H50X { a = H(51, 5), b = H(51, 6), c = H(51, 7), n = H(51, 0.5f) },
            power_harm = new P3H50X { a = H(51, 1000), b = H(51, 1100), c = H(51, 1200) },
            voltage_harm_phase_angle = new P4H11X { a = H(12, 90), b = H(12, 91), c = H(12, 92), n = H(12, 93) },
            current_harm_phase_angle = new P4H11X { a = H(12, 30), b = H(12, 31), c = H(12, 32), n = H(12, 33) }
        };
    }

    public static OhcoTable49 Fin(DateTime end) => new() { end = OhcoTimestamp.FromDateTime(end), reserved3 = new byte[8] };

    /// <summary>
    /// The sample for the translator: a headerless stream as the instrument sends it, with small
    /// tables (16, 37, 63), rows of big tables (89 fixed, 104 variable, 107 grouped) and FIN.
    /// </summary>
    public static byte[] Sample()
    {
        // The three small tables all carry the header timestamp T0.
        var b = new FelBuilder()
            .Table(new OhcoTable16 { Bytes = Unicode("PQ Sample", 32) }, T0)
            .Table(new OhcoTable37 { __version = 0x01020304, __extra = [1, 2, 3, 4] }, T0)
            .Table(new OhcoTable63
            {
                power_type = 1, live_period = 1, trend_period = 10, demand_period = 900, nom_voltage = 230, nom_freq = 50,
                start_time = OhcoTimestamp.FromDateTime(T0), end_time = OhcoTimestamp.FromDateTime(T0.AddMinutes(1)),
                description = Unicode("Sample session", 256), campaign_name = Unicode("Sample", 128), time_zone = Unicode("UTC", 128)
            }, T0);
        // Interleaves three rows of table 89 with three of table 107, then adds two rows of 104
        // with three samples each and ends with FIN: 3 + 6 + 2 + 1 = 12 tables.
        for (var i = 0; i < 3; i++)
        {
            b.Table(Row89(i), T0.AddSeconds(10 * i));
            b.Table(Row107(i), T0.AddSeconds(3 * i));
        }
        for (var i = 0; i < 2; i++)
            b.Table(Row104(i, 3), T0.AddSeconds(i));
        return b.Table(Fin(T0.AddSeconds(30)), T0.AddSeconds(30)).ToArray();
    }
}
