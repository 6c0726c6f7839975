/*
 * Stores UTC DateTime values as a plain long column of file times produced through OhcoTimestamp,
 * one value per row, and converts them back the same way on read.
 */
using Selmetra.Fentetra.Lib.Ohco.Types;
using Selmetra.Fentetra.Lib.Platform.ClrTypes;
using Parquet.Data;
using Parquet.Schema;
using System;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Codecs
{
    public class DateTimeCodec : IParquetCodec
    {
        public DataColumn CreateColumn(DataField field, Array data)
        {
            DateTime[] typed = (DateTime[])data;

            long[] times = new long[data.Length];

            for (int i = 0; i < typed.Length; i++)
            {
                DateTime timestamp = typed[i];

                // default(DateTime) has an unspecified Kind, so it passes as an unset value; any
                // other non-UTC time throws.
                if (timestamp != default(DateTime) && timestamp.Kind != DateTimeKind.Utc)
                    throw new ArgumentException("DateTimeKind.Utc expected");

                times[i] = OhcoTimestamp.FromDateTime(timestamp).AsFileTime;
            }

            return new DataColumn(field, times);
        }

        public Array GetColumnValues(long rowCount, DataColumn column)
        {
            long[] times = (long[])column.Data;

            DateTime[] typed = new DateTime[times.Length];

            for (int i = 0; i < times.Length; i++)
                typed[i] = OhcoTimestamp.FromFileTime(times[i]).AsDateTime;

            return typed;
        }

        /// <summary>
        /// The schema declares a long, matching the file times written by CreateColumn.
        /// </summary>
        public DataField CreateColumnDefinition(string name) =>
            new DataField<long>(name);
    }
}
