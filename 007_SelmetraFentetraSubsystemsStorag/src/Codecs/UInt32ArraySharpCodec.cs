/*
 * Writes a uint[][] column through ParquetSharp, one uint array per row, declared as a uint[]
 * column.
 */
using System;
using ParquetSharp;
using RowGroupWriter = ParquetSharp.RowGroupWriter;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Codecs;

public class UInt32ArraySharpCodec : IParquetSharpCodec
{
    public void WriteColumn(RowGroupWriter rowGroup, Array data)
    {
        // Takes the row group's next column, so the call order must match the schema.
        using var writer = rowGroup.NextColumn().LogicalWriter<uint[]>();

        uint[][]? typedData = (uint[][])data;
        writer.WriteBatch(typedData);
    }

    public Column CreateColumnDefinition(string name)
    {
        return new Column<uint[]>(name);
    }
}
