/*
 * Contract for writing an array as the next ParquetSharp column and for declaring its schema
 * column.
 */
using System;
using ParquetSharp;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream;

public interface IParquetSharpCodec
{
    void WriteColumn(RowGroupWriter rowGroup, Array data);
    Column CreateColumnDefinition(string name);
}
