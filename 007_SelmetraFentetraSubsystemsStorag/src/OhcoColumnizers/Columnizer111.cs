/*
 * Converts event records between row form (an OhcoTable111 plus a separate start time) and one
 * typed array per field, so each field can be handled as a column. Add writes a row into slot
 * RowCount and advances the count, and GetRow reads one slot back and rebuilds the row. Start and
 * end are kept as DateTime, while the wave, rms, msv and transient bounds are kept as long
 * file-time values. Each conversion in Add is undone by its counterpart in GetRow.
 */
namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers {
    using Selmetra.Fentetra.Lib.Ohco.Tables;
    using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Attributes;
    using System;
    using System.Runtime.CompilerServices;

    [Table(111, "Event Record PQ", 3)]
    public class Columnizer111 : Columnizer<OhcoTable111> {
        /// <summary>
        /// The Column attribute applies only to timestamp_start; none of the other fields carry
        /// one.
        /// </summary>
        [Column(Unit.Timestamp)]
        public DateTime[] timestamp_start;
        public DateTime[] timestamp_end;
        public uint[] id;
        public short[] type;
        public ushort[] phase;
        public float[] value;
        public float[] depth;
        public uint[] severity;
        /// <summary>
        /// These are file-time longs, and GetRow turns each one back with
        /// OhcoTimestamp.FromFileTime.
        /// </summary>
        public long[] timestamp_wave_start;
        public long[] timestamp_wave_end;
        public long[] timestamp_rms_start;
        public long[] timestamp_rms_end;
        public long[] timestamp_msv_start;
        public long[] timestamp_msv_end;
        public long[] timestamp_transient_start;
        public long[] timestamp_transient_end;
        public Columnizer111(ParquetRowGroupLimits.Limits limits)
            : base(limits) {
        }
        /// <summary>
        /// The parameterless constructor takes ParquetRowGroupLimits.Recordings as its limits.
        /// </summary>
        public Columnizer111() : base(ParquetRowGroupLimits.Recordings) {

        }
        public override int TableId => 111;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void Add(Lib.Ohco.Types.OhcoTimestamp time, OhcoTable111 row) {
            // The post-increment picks the slot before counting the row. With RowCount at 5, the
            // row fills slot 5 and RowCount becomes 6, so every array must already have room for
            // that slot.
            var index = RowCount++;
            // The start time comes from the time argument, not from the row, which is why GetRow
            // returns it through its out parameter.
            timestamp_start[index] = time.AsDateTime;
            timestamp_end[index] = row.timestamp_end.AsDateTime;
            id[index] = row.id;
            // type and phase are narrowed to short and ushort here, and GetRow casts them back to
            // JohcoEventType and JohcoEventPhase.
            type[index] = (short)row.type;
            phase[index] = (ushort)row.phase;
            value[index] = row.value;
            depth[index] = row.depth;
            severity[index] = row.severity;
            timestamp_wave_start[index] = row.timestamp_wave_start.AsFileTime;
            timestamp_wave_end[index] = row.timestamp_wave_end.AsFileTime;
            timestamp_rms_start[index] = row.timestamp_rms_start.AsFileTime;
            timestamp_rms_end[index] = row.timestamp_rms_end.AsFileTime;
            timestamp_msv_start[index] = row.timestamp_msv_start.AsFileTime;
            timestamp_msv_end[index] = row.timestamp_msv_end.AsFileTime;
            timestamp_transient_start[index] = row.timestamp_transient_start.AsFileTime;
            timestamp_transient_end[index] = row.timestamp_transient_end.AsFileTime;
        }
        public override OhcoTable111 GetRow(int index, out DateTime timestamp) {
            timestamp = timestamp_start[index];
            return new OhcoTable111 {
                timestamp_end = Lib.Ohco.Types.OhcoTimestamp.FromDateTime(timestamp_end[index]),
                id = id[index],
                type = (Lib.Ohco.Types.JohcoEventType)this.type[index],
                phase = (Lib.Ohco.Types.JohcoEventPhase)phase[index],
                value = value[index],
                depth = depth[index],
                severity = severity[index],
                timestamp_wave_start = Lib.Ohco.Types.OhcoTimestamp.FromFileTime(timestamp_wave_start[index]),
                timestamp_wave_end = Lib.Ohco.Types.OhcoTimestamp.FromFileTime(timestamp_wave_end[index]),
                timestamp_rms_start = Lib.Ohco.Types.OhcoTimestamp.FromFileTime(timestamp_rms_start[index]),
                timestamp_rms_end = Lib.Ohco.Types.OhcoTimestamp.FromFileTime(timestamp_rms_end[index]),
                timestamp_msv_start = Lib.Ohco.Types.OhcoTimestamp.FromFileTime(timestamp_msv_start[index]),
                timestamp_msv_end = Lib.Ohco.Types.OhcoTimestamp.FromFileTime(timestamp_msv_end[index]),
                timestamp_transient_start = Lib.Ohco.Types.OhcoTimestamp.FromFileTime(timestamp_transient_start[index]),
                timestamp_transient_end = Lib.Ohco.Types.OhcoTimestamp.FromFileTime(timestamp_transient_end[index]),
            };
        }
    }

}
