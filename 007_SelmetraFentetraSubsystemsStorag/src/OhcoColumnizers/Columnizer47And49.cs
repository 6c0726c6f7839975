/*
 * Columnizer47 and Columnizer49 store table rows as columns: every row field has its own array,
 * and one index across all the arrays holds one row. Add writes a row at the current RowCount and
 * then advances it, so rows sit in arrival order. GetRow reads one index back into a new row
 * object and returns that row's timestamp through an out parameter. A timestamp field inside a row
 * is kept as a long file-time value and converted back when the row is read.
 */
using System;
using System.Runtime.CompilerServices;

using Selmetra.Fentetra.Lib.Ohco.Types;
using Selmetra.Fentetra.Lib.Ohco.Tables;
using static Selmetra.Fentetra.Lib.Ohco.Helpers;
using static Selmetra.Fentetra.Lib.Ohco.Types.Enumerations;
using Parquet;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Attributes;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers
{
    [Table(47, "Download Info", 1)]
    public class Columnizer47 : Columnizer<OhcoTable47>
    {
        /// <summary>
        /// The row's timestamp is not part of OhcoTable47. It comes in as the separate argument to
        /// Add and goes back out through GetRow's out parameter.
        /// </summary>
        [Column(Unit.Timestamp)]
        public DateTime[] timestamp_start;
        public ushort[] static_flag;
        public ushort[] dhcp_flag;
        public uint[] ip_address;
        public uint[] ip_netmask;
        public uint[] ip_gateway;
        public uint[] rec_prd;
        public uint[] snap_prd;
        public ushort[] password_required;
        public ushort[] reserved;

        /// <summary>
        /// The given limits go straight to the base class, and the parameterless constructor passes
        /// ParquetRowGroupLimits.Bigs instead.
        /// </summary>
        public Columnizer47(ParquetRowGroupLimits.Limits limits) : base(limits) { }
        public Columnizer47() : base(ParquetRowGroupLimits.Bigs) { }
        /// <summary>
        /// Matches the id in the Table attribute on this class, so the two should be changed
        /// together.
        /// </summary>
        public override int TableId => 47;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void Add(OhcoTimestamp timestamp, OhcoTable47 row)
        {
            // Post-increment: with RowCount at 3 the row goes to index 3 and RowCount becomes 4,
            // so RowCount equals the number of slots filled so far.
            var ix = RowCount++;
            timestamp_start[ix] = timestamp.AsDateTime;
            static_flag[ix] = row.static_flag;
            dhcp_flag[ix] = row.dhcp_flag;
            ip_address[ix] = row.ip_address;
            ip_netmask[ix] = row.ip_netmask;
            ip_gateway[ix] = row.ip_gateway;
            rec_prd[ix] = row.rec_prd;
            snap_prd[ix] = row.snap_prd;
            password_required[ix] = row.password_required;
            reserved[ix] = row.reserved;
        }

        /// <summary>
        /// Reverses Add one field at a time, so index should name a slot Add has filled, which
        /// means a value below RowCount.
        /// </summary>
        public override OhcoTable47 GetRow(int index, out DateTime timestamp)
        {
            timestamp = timestamp_start[index];
            return new OhcoTable47()
            {
                static_flag = static_flag[index],
                dhcp_flag = dhcp_flag[index],
                ip_address = ip_address[index],
                ip_netmask = ip_netmask[index],
                ip_gateway = ip_gateway[index],
                rec_prd = rec_prd[index],
                snap_prd = snap_prd[index],
                password_required = password_required[index],
                reserved = reserved[index]
            };
        }
    }

    [Table(49, "FIN", 1)]
    public class Columnizer49 : Columnizer<OhcoTable49>
    {
        public DateTime[] timestamp_start;
        public uint[] body_length_hi;
        public uint[] body_length_lo;
        public long[] end;
        public uint[] reserved2;
        public uint[] inuse_size;
        public byte[][] reserved3;

        public Columnizer49(ParquetRowGroupLimits.Limits limits) : base(limits) { }
        public Columnizer49() : base(ParquetRowGroupLimits.Bigs) { }

        public override int TableId => 49;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void Add(OhcoTimestamp time, OhcoTable49 row)
        {
            // Same append step as Columnizer47: take the slot at RowCount, then bump the count.
            var ix = RowCount++;
            timestamp_start[ix] = time.AsDateTime;
            body_length_hi[ix] = row.body_length_hi;
            body_length_lo[ix] = row.body_length_lo;
            // The row's end value is an OhcoTimestamp stored here as its file-time long. GetRow
            // rebuilds it with OhcoTimestamp.FromFileTime, so these two conversions must stay
            // paired.
            end[ix] = row.end.AsFileTime;
            reserved2[ix] = row.reserved2;
            inuse_size[ix] = row.inuse_size;
            reserved3[ix] = row.reserved3;
        }

        /// <summary>
        /// Reads every column at the same index and turns end back from its file-time form.
        /// </summary>
        public override OhcoTable49 GetRow(int index, out DateTime timestamp)
        {
            timestamp = timestamp_start[index];
            return new OhcoTable49()
            {
                body_length_hi = body_length_hi[index],
                body_length_lo = body_length_lo[index],
                end = OhcoTimestamp.FromFileTime(end[index]),
                reserved2 = reserved2[index],
                inuse_size = inuse_size[index],
                reserved3 = reserved3[index]
            };
        }
    }
}
