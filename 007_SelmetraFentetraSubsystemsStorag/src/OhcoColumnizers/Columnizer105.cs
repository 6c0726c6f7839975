/*
 * Flattens OhcoTable105 waveform rows into per-channel column arrays and rebuilds rows from them.
 * Add claims the next row slot through RowCount and stores the row's start and end times. It also
 * stores the d_offset and k_factor of the four voltage and four current WaveScale entries as one
 * value per row. It then spreads each wave sample into one shared time_offset column and eight
 * short value columns. GetRow reads a slot back and rebuilds the WaveScale arrays and
 * RecordedWaveSampleV2 objects with indices 0 to 3 mapped to channels a, b, c and n, the same
 * mapping Add uses. The column arrays are written by index and never created here, so they must
 * already be sized for each row before Add.
 */
using Selmetra.Fentetra.Lib.Ohco.Tables;
using Selmetra.Fentetra.Lib.Ohco.Types;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Attributes;
using System;
using System.Runtime.CompilerServices;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers
{
    [Table(105, "Event Recorded Wave PQ", 2)]
    public class Columnizer105 : Columnizer<OhcoTable105>
    {
        /// <summary>
        /// Only the two timestamp columns carry a Column attribute, each marked with
        /// Unit.Timestamp.
        /// </summary>
        [Column(Unit.Timestamp)]
        public DateTime[] timestamp_start;
        [Column(Unit.Timestamp)]
        public DateTime[] timestamp_end;

        /// <summary>
        /// Scaling columns hold one value per channel per row, not per sample. Suffixes a to n take
        /// entries 0 to 3 of current_scaling.
        /// </summary>
        public float[] current_k_factor_a;
        public float[] current_k_factor_b;
        public float[] current_k_factor_c;
        public float[] current_k_factor_n;
        public float[] current_d_offset_a;
        public float[] current_d_offset_b;
        public float[] current_d_offset_c;
        public float[] current_d_offset_n;

        /// <summary>
        /// Same per-row layout, filled from entries 0 to 3 of voltage_scaling.
        /// </summary>
        public float[] voltage_k_factor_a;
        public float[] voltage_k_factor_b;
        public float[] voltage_k_factor_c;
        public float[] voltage_k_factor_n;
        public float[] voltage_d_offset_a;
        public float[] voltage_d_offset_b;
        public float[] voltage_d_offset_c;
        public float[] voltage_d_offset_n;

        /// <summary>
        /// Per row, the number of wave samples, which sets the length of the nine inner arrays
        /// below.
        /// </summary>
        public uint[] sample_count;
        /// <summary>
        /// One offset per sample, shared by all eight channels. Columnizer104, by contrast, keeps a
        /// separate offset column per channel.
        /// </summary>
        public uint[][] time_offset;

        /// <summary>
        /// Raw short values. The outer index is the row and the inner index is the sample. Suffixes
        /// a to n take entries 0 to 3 of current_sample or voltage_sample.
        /// </summary>
        public short[][] current_value_a;
        public short[][] current_value_b;
        public short[][] current_value_c;
        public short[][] current_value_n;
        public short[][] voltage_value_a;
        public short[][] voltage_value_b;
        public short[][] voltage_value_c;
        public short[][] voltage_value_n;
        /// <summary>
        /// Lets the caller choose the row-group limits. The parameterless constructor uses
        /// ParquetRowGroupLimits.Recordings.
        /// </summary>
        public Columnizer105(ParquetRowGroupLimits.Limits limits) : base(limits)
        {
        }

        public Columnizer105() : base(ParquetRowGroupLimits.Recordings)
        {
        }

        public override int TableId => 105;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void Add(OhcoTimestamp time, OhcoTable105 row)
        {
            // Post-increment, so the first row goes to slot 0 and RowCount becomes 1. There is no
            // bound check, so the columns need room for this slot already.
            int rowIndex = RowCount++;
            timestamp_start[rowIndex] = time.AsDateTime;
            timestamp_end[rowIndex] = row.timestamp_end.AsDateTime;
            // Reads entries 0 to 3 of voltage_scaling and current_scaling, so each row must carry
            // at least four of each or the indexing throws.
            voltage_d_offset_a[rowIndex] = row.voltage_scaling[0].d_offset;
            voltage_d_offset_b[rowIndex] = row.voltage_scaling[1].d_offset;
            voltage_d_offset_c[rowIndex] = row.voltage_scaling[2].d_offset;
            voltage_d_offset_n[rowIndex] = row.voltage_scaling[3].d_offset;
            voltage_k_factor_a[rowIndex] = row.voltage_scaling[0].k_factor;
            voltage_k_factor_b[rowIndex] = row.voltage_scaling[1].k_factor;
            voltage_k_factor_c[rowIndex] = row.voltage_scaling[2].k_factor;
            voltage_k_factor_n[rowIndex] = row.voltage_scaling[3].k_factor;
            current_d_offset_a[rowIndex] = row.current_scaling[0].d_offset;
            current_d_offset_b[rowIndex] = row.current_scaling[1].d_offset;
            current_d_offset_c[rowIndex] = row.current_scaling[2].d_offset;
            current_d_offset_n[rowIndex] = row.current_scaling[3].d_offset;
            current_k_factor_a[rowIndex] = row.current_scaling[0].k_factor;
            current_k_factor_b[rowIndex] = row.current_scaling[1].k_factor;
            current_k_factor_c[rowIndex] = row.current_scaling[2].k_factor;
            current_k_factor_n[rowIndex] = row.current_scaling[3].k_factor;
            sample_count[rowIndex] = row.sample_count;
            // Nine inner arrays are sized from sample_count. For example, sample_count 256 gives
            // nine arrays of 256 entries, while 0 leaves them empty and skips the loop.
            time_offset[rowIndex] = new uint[row.sample_count];
            voltage_value_a[rowIndex] = new short[row.sample_count];
            voltage_value_b[rowIndex] = new short[row.sample_count];
            voltage_value_c[rowIndex] = new short[row.sample_count];
            voltage_value_n[rowIndex] = new short[row.sample_count];
            current_value_a[rowIndex] = new short[row.sample_count];
            current_value_b[rowIndex] = new short[row.sample_count];
            current_value_c[rowIndex] = new short[row.sample_count];
            current_value_n[rowIndex] = new short[row.sample_count];
            // wave_samples must hold at least sample_count entries, and each sample needs at least
            // four voltage and four current values.
            for (int index = 0; index < row.sample_count; ++index)
            {
                RecordedWaveSampleV2 waveSample = row.wave_samples[index];
                time_offset[rowIndex][index] = waveSample.time_offset;
                voltage_value_a[rowIndex][index] = waveSample.voltage_sample[0];
                voltage_value_b[rowIndex][index] = waveSample.voltage_sample[1];
                voltage_value_c[rowIndex][index] = waveSample.voltage_sample[2];
                voltage_value_n[rowIndex][index] = waveSample.voltage_sample[3];
                current_value_a[rowIndex][index] = waveSample.current_sample[0];
                current_value_b[rowIndex][index] = waveSample.current_sample[1];
                current_value_c[rowIndex][index] = waveSample.current_sample[2];
                current_value_n[rowIndex][index] = waveSample.current_sample[3];
            }
        }

        /// <summary>
        /// Rebuilds the row stored at index. The start time is returned through timestamp instead
        /// of being set on the result, and timestamp_end goes back through
        /// OhcoTimestamp.FromDateTime.
        /// </summary>
        public override OhcoTable105 GetRow(int index, out DateTime timestamp)
        {
            timestamp = timestamp_start[index];
            // Each scaling array is rebuilt with exactly four WaveScale entries from the per-row
            // columns, in a, b, c, n order.
            OhcoTable105 table105 = new OhcoTable105
            {
                timestamp_end = OhcoTimestamp.FromDateTime(timestamp_end[index]),
                sample_count = sample_count[index],
                current_scaling = new WaveScale[]
                {
                    new WaveScale()
                    {
                        // Pairs d_offset and k_factor of the same channel, just as Add split them
                        // from one WaveScale entry.
                        d_offset = current_d_offset_a[index],
                        k_factor = current_k_factor_a[index]
                    },
                    new WaveScale()
                    {
                        d_offset = current_d_offset_b[index],
                        k_factor = current_k_factor_b[index]
                    },
                    new WaveScale()
                    {
                        d_offset = current_d_offset_c[index],
                        k_factor = current_k_factor_c[index]
                    },
                    new WaveScale()
                    {
                        d_offset = current_d_offset_n[index],
                        k_factor = current_k_factor_n[index]
                    }
                },
                voltage_scaling = new WaveScale[]
                {
                    new WaveScale()
                    {
                        // Voltage entries follow the same order, so index 0 is channel a, matching
                        // voltage_scaling[0] in Add.
                        d_offset = voltage_d_offset_a[index],
                        k_factor = voltage_k_factor_a[index]
                    },
                    new WaveScale()
                    {
                        d_offset = voltage_d_offset_b[index],
                        k_factor = voltage_k_factor_b[index]
                    },
                    new WaveScale()
                    {
                        d_offset = voltage_d_offset_c[index],
                        k_factor = voltage_k_factor_c[index]
                    },
                    new WaveScale()
                    {
                        d_offset = voltage_d_offset_n[index],
                        k_factor = voltage_k_factor_n[index]
                    },
                },
                wave_samples = new RecordedWaveSampleV2[sample_count[index]],
            };
            // Each sample gets new four-entry short arrays for current and voltage in a, b, c, n
            // order, together with the shared offset. A stored row shorter than sample_count would
            // throw here.
            for (int sampleIndex = 0; sampleIndex < sample_count[index]; sampleIndex++)
            {
                table105.wave_samples[sampleIndex] = new RecordedWaveSampleV2
                {
                    time_offset = time_offset[index][sampleIndex],
                    current_sample = new short[]
                    {
                        current_value_a[index][sampleIndex],
                        current_value_b[index][sampleIndex],
                        current_value_c[index][sampleIndex],
                        current_value_n[index][sampleIndex]
                    },
                    voltage_sample = new short[]
                    {
                        voltage_value_a[index][sampleIndex],
                        voltage_value_b[index][sampleIndex],
                        voltage_value_c[index][sampleIndex],
                        voltage_value_n[index][sampleIndex]
                    }
                };
            }
            // The returned row holds new arrays and objects, so changing it does not write back
            // into the columns.
            return table105;
        }
    }
}
