/*
 * Stores a DateTime column as a plain 64-bit integer column by converting each value to an
 * OhcoTimestamp file time, and converts back the same way on read.
 */
using Parquet.Schema;
using Parquet;
using System;
using System.Threading.Tasks;
using Selmetra.Fentetra.Lib.Ohco.Types;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Codecs;

public class ColumnCodecDateTime : IParquetColumnCodec
{
    public async Task WriteAsync(ParquetRowGroupWriter writer, DataField field, Array rows)
    {
        var dateTimes = (DateTime[])rows;
        long[] fileTimeRows = new long[rows.Length];

        for (int i = 0; i < dateTimes.Length; i++)
        {
            var value = dateTimes[i];
            // The default DateTime passes whatever its Kind; every other value must be UTC, so
            // local or unspecified times are rejected before anything is written.
            if (value != default && value.Kind != DateTimeKind.Utc)
            {
                throw new ArgumentException($"DateTimeKind.Utc expected");
            }

            fileTimeRows[i] = OhcoTimestamp.FromDateTime(value).AsFileTime;
        }

        await writer.WriteAsync<long>(field: field, fileTimeRows);
    }
    public async Task<Array> ReadAsync(ParquetRowGroupReader reader, DataField field)
    {
        // Each row holds exactly one value, so both buffers are sized by the row group's row
        // count.
        var rawValues = new long[reader.RowCount];
        var values = new DateTime[reader.RowCount];

        await reader.ReadAsync<long>(field, rawValues);

        for (var i = 0; i < rawValues.Length; i++)
        {
            values[i] = OhcoTimestamp.FromFileTime(rawValues[i]).AsDateTime;
        }

        return values;
    }
    public DataField CreateDataField(String name)
    {
        return new DataField<long>(name);
    }
}
