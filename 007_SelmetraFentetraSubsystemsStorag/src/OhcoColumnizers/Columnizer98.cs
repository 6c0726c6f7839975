/*
 * Columnizes OhcoTable98 storage-setting rows into one array per field and rebuilds them by index.
 * Add writes at slot RowCount and then grows it. GetRow reads that slot and returns the start time
 * through its out parameter.
 */
using System;
using System.Runtime.CompilerServices;

using Parquet;
using Parquet.Schema;

using Selmetra.Fentetra.Lib.Platform;

using Selmetra.Fentetra.Lib.Ohco;
using Selmetra.Fentetra.Lib.Ohco.Tables;

using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Attributes;
using static Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.ParquetRowGroupLimits;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers
{
    [Table(98, "Storage Settings", 1)]
    public class Columnizer98 : Columnizer<OhcoTable98>
    {
        [Column(Unit.Timestamp)] public DateTime[] timestamp_start;
        /// <summary>
        /// Kept as a file-time long: Add converts with AsFileTime and GetRow restores with
        /// FromFileTime, and the pair must match for the time to round-trip.
        /// </summary>
        public long[] measurement_start_time;
        public ushort[] storage_mode;
        /// <summary>
        /// The padding field is carried through like any other field, so a row read back matches
        /// the written row field for field.
        /// </summary>
        public ushort[] padding;

        public Columnizer98(Limits limits) : base(limits) { }
        public Columnizer98() : this(Bigs) { }

        public override int TableId => 98;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void Add(Lib.Ohco.Types.OhcoTimestamp time, OhcoTable98 row)
        {
            // The current RowCount is this row's slot, and the increment readies the next one.
            var index = RowCount++;
            timestamp_start[index] = time.AsDateTime;
			measurement_start_time[index] = row.measurement_start_time.AsFileTime;
			storage_mode[index] = row.storage_mode;
			padding[index] = row.padding;
        }

        public override OhcoTable98 GetRow(int index, out DateTime timestamp)
        {
            timestamp = timestamp_start[index];
            return new OhcoTable98()
            {
				measurement_start_time = Lib.Ohco.Types.OhcoTimestamp.FromFileTime(measurement_start_time[index]),
				storage_mode = storage_mode[index],
				padding = padding[index],
            };
        }
    }
}
