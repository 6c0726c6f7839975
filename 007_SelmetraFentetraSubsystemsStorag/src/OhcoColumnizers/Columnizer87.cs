/*
 * Converts rows of table 87 between row objects and parallel column arrays. Add flattens one row
 * into slot RowCount: the separately passed timestamp becomes the start time, and each sample's
 * offset, flag and two three-element voltage arrays are spread over jagged per-row arrays. GetRow
 * reverses this for one index, rebuilding the row and returning the start time through an out
 * parameter. Every column must stay aligned by row index for the round trip to hold.
 */
using System;
using System.Runtime.CompilerServices;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Attributes;
using Selmetra.Fentetra.Lib.Ohco.Tables;
using Selmetra.Fentetra.Lib.Ohco.Types;


namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers
{
    [Table (87, "Event Recorded Signaling Voltage PQ", 1)]
    public class Columnizer87 : Columnizer<OhcoTable87>
    {
        [Column(Unit.Timestamp)]       
        public DateTime[] timestamp_start;
        public DateTime[] timestamp_end;
        public uint[] sample_count;
        /// <summary>
        /// For each jagged field the outer index is the row and the inner index is the sample; each
        /// inner length equals that row's sample_count.
        /// </summary>
        public uint[][] time_offset;
        public uint[][] status_flagging;
        public float[][] voltage_signal_f1_a;
        public float[][] voltage_signal_f1_b;
        public float[][] voltage_signal_f1_c;
        public float[][] voltage_signal_f2_a;
        public float[][] voltage_signal_f2_b;
        public float[][] voltage_signal_f2_c;

        public Columnizer87(ParquetRowGroupLimits.Limits limits)
            : base(limits)
        { }

        /// <summary>
        /// With no arguments, the Recordings row-group limits are used.
        /// </summary>
        public Columnizer87()
            : base(ParquetRowGroupLimits.Recordings)
        { }

        public override int TableId => 87;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void Add(OhcoTimestamp time, OhcoTable87 row)
        {
            // The post-increment writes to the current count and then advances it, e.g. RowCount 3
            // fills index 3 and becomes 4; every outer array must already have room for index i.
            int i = RowCount++;
            timestamp_start[i] = time.AsDateTime;
            timestamp_end[i] = row.timestamp_end.AsDateTime;
            sample_count[i] = row.sample_count;

            // Inner arrays are sized from sample_count rather than from signal_samples, so
            // signal_samples must hold at least sample_count entries or the loop below throws.
            time_offset[i] = new uint[row.sample_count];
            status_flagging[i] = new uint[row.sample_count];
            voltage_signal_f1_a[i] = new float[row.sample_count];
            voltage_signal_f1_b[i] = new float[row.sample_count];
            voltage_signal_f1_c[i] = new float[row.sample_count];
            voltage_signal_f2_a[i] = new float[row.sample_count];
            voltage_signal_f2_b[i] = new float[row.sample_count];
            voltage_signal_f2_c[i] = new float[row.sample_count];

            var samples = row.signal_samples;

            for (var j = 0; j < row.sample_count; j++)
            {
                var sample = samples[j];
                time_offset[i][j] = sample.time_offset;
                status_flagging[i][j] = sample.flagging_status;
                // Elements 0, 1 and 2 of each voltage array go to the a, b and c columns; any
                // further elements are dropped.
                voltage_signal_f1_a[i][j] = sample.voltage_signal_f1[0];
                voltage_signal_f1_b[i][j] = sample.voltage_signal_f1[1];
                voltage_signal_f1_c[i][j] = sample.voltage_signal_f1[2];
                voltage_signal_f2_a[i][j] = sample.voltage_signal_f2[0];
                voltage_signal_f2_b[i][j] = sample.voltage_signal_f2[1];
                voltage_signal_f2_c[i][j] = sample.voltage_signal_f2[2];
            }
        }

        public override OhcoTable87 GetRow(int index, out DateTime timestamp)
        {
            // The start time is handed back separately because the row object carries only the end
            // time.
            timestamp = timestamp_start[index];
            var row = new OhcoTable87
            {
                timestamp_end = OhcoTimestamp.FromDateTime(timestamp_end[index]),
                sample_count = sample_count[index],
                signal_samples = new RecordedSignalSample[sample_count[index]]
            };
            for (var i = 0; i < sample_count[index]; i++)
            {
                row.signal_samples[i] = new RecordedSignalSample
                {
                    flagging_status = status_flagging[index][i],
                    time_offset = time_offset[index][i],
                    voltage_signal_f1 = new[] { voltage_signal_f1_a[index][i],
                        voltage_signal_f1_b[index][i],
                        voltage_signal_f1_c[index][i] },
                    voltage_signal_f2 = new[] { voltage_signal_f2_a[index][i],
                        voltage_signal_f2_b[index][i],
                        voltage_signal_f2_c[index][i] }

                };
            }
            return row;
        }
    }
}
