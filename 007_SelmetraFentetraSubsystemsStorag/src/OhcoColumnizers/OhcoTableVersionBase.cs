/*
 * Base columnizer for versioned tables, keeping three column arrays indexed by row: start
 * timestamp, version and extra bytes. Add writes a row's values at the next free index; GetRow
 * builds a new table object back from the same index.
 */
using System;
using System.Runtime.CompilerServices;
using Selmetra.Fentetra.Lib.Ohco.Tables;
using Selmetra.Fentetra.Lib.Ohco.Types;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Attributes;
using static Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.ParquetRowGroupLimits;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers
{
    public abstract class OhcoTableVersionBase<TTable> : Columnizer<TTable>
       where TTable : OhcoTableVersion, new()
    {
        [Column(Unit.Timestamp)]
        public DateTime[] timestamp_start;

        public uint[] version;
        public byte[][] extra;

        protected OhcoTableVersionBase(Limits limits) : base(limits)
        {
        }

        /// <summary>
        /// Parquet columns are strongly typed using language native types.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void Add(OhcoTimestamp time, TTable row)
        {
            // RowCount is post-incremented, so the row lands at the old count; the arrays are not
            // grown here and must already have room.
            int index = RowCount++;

            timestamp_start[index] = time.AsDateTime;

            version[index] = row.__version;
            extra[index] = row.__extra;
        }

        public override TTable GetRow(int index, out DateTime timestamp)
        {
            timestamp = timestamp_start[index];

            TTable table = new TTable();
            table.__version = version[index];
            // The stored byte array reference is handed back as it is, not copied.
            table.__extra = extra[index];

            return table;
        }
    }
}
