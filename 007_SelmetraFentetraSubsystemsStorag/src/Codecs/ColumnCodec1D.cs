/*
 * Moves one column of plain struct values of type T between a Parquet row group and a flat T[]
 * array, and builds the matching typed DataField from a column name.
 */
using System;
using System.Threading.Tasks;
using Parquet;
using Parquet.Schema;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Codecs
{
    public class ColumnCodec1D<T> : IParquetColumnCodec
        where T : struct
    {
        public async Task WriteAsync(ParquetRowGroupWriter writer, DataField field, Array rows)
        {
            var typed = (T[])rows;
            await writer.WriteAsync(field, (ReadOnlyMemory<T>)typed);
        }

        public async Task<Array> ReadAsync(ParquetRowGroupReader reader, DataField field)
        {
            // The array is sized from the row group's long RowCount, cast to int.
            var values = new T[(int)reader.RowCount];
            await reader.ReadAsync(field, (Memory<T>)values);
            return values;
        }

        public DataField CreateDataField(string name)
            => new DataField<T>(name, null);
    }
}
