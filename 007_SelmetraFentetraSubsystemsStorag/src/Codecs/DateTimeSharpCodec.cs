/*
 * ParquetSharp counterpart of DateTimeCodec: it requires UTC, converts each DateTime to a long
 * through OhcoTimestamp and writes the result as an Int64 column.
 */
using System;
using ParquetSharp;
using RowGroupWriter = ParquetSharp.RowGroupWriter;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Codecs;

public class DateTimeSharpCodec : IParquetSharpCodec
{
    public void WriteColumn(RowGroupWriter rowGroup, Array data)
    {
        DateTime[]? typedData = (DateTime[])data;
        long[] encoded = new long[data.Length];
        for (int i = 0; i < typedData.Length; i++)
        {
            DateTime t = typedData[i];
            if (t != default && t.Kind != DateTimeKind.Utc)
            {
                throw new ArgumentException("DateTimeKind.Utc expected");
            }

            encoded[i] = Lib.Ohco.Types.OhcoTimestamp.FromDateTime(t).ToFileTime();
        }

        // The column writer opens only after every value is encoded, so a rejected value throws
        // before the row group moves on to its next column.
        using var writer = rowGroup.NextColumn().LogicalWriter<long>();
        writer.WriteBatch(encoded);
    }

    public Column CreateColumnDefinition(string name)
    {
        return new Column<long>(name);
    }
}
