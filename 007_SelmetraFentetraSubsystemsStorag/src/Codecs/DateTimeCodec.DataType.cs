/*
 * Parquet.Net codec that stores UTC DateTime columns as Int64 values made, and read back, through
 * OhcoTimestamp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Parquet.Data;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Codecs;

public class DateTimeCodec : ArrayCodec
{
    public static long[] EncodeColumn(DateTime[] data)
    {
        // Checks the whole column before converting anything, and lets default(DateTime) through
        // whatever its Kind.
        for (int i = 0; i < data.Length; i++)
        {
            DateTime t = data[i];
            if (t != default && t.Kind != DateTimeKind.Utc)
            {
                throw new ArgumentException("DateTimeKind.Utc expected");
            }
        }

        IEnumerable<long> encoded =
            from DateTime t in data
            select Lib.Ohco.Types.OhcoTimestamp.FromDateTime(t).ToFileTime();
                
        return encoded.ToArray();
    }

    public static DateTime[] DecodeColumn(long[] data)
    {
        IEnumerable<DateTime> decoded =
            from long t in data
            select new Lib.Ohco.Types.OhcoTimestamp(t).ToDateTime();

        return decoded.ToArray();
    }

    public override DataColumn CreateColumn(DataField field, Array data)
    {
        long[] encoded = EncodeColumn((DateTime[])data);
        return new DataColumn(field, encoded);
    }

    public override Array GetColumnValues(long rowCount, DataColumn column)
    {
        // rowCount is not used here; the whole stored array is decoded.
        long[] parquet = (long[])column.Data;
        return DecodeColumn(parquet);
    }

    public DateTimeCodec()
        : base(DataType.Int64)
    {
    }
}
