/*
 * Converts between a field's in-memory array and a Parquet column in both directions, and declares
 * the column's schema field.
 */
using Parquet.Data;
using Parquet.Schema;
using System;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream
{
    public interface IParquetCodec
    {
        DataColumn CreateColumn(DataField field, Array data);

        Array GetColumnValues(long rowCount, DataColumn column);

        DataField CreateColumnDefinition(string name);
    }
}
