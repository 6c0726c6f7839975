/*
 * Writes a float[][] column through ParquetSharp, one float array per row, declared as a float[]
 * column.
 */
using System;
using ParquetSharp;
using RowGroupWriter = ParquetSharp.RowGroupWriter;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Codecs;

public class SingleArraySharpCodec : IParquetSharpCodec
{
    public void WriteColumn(RowGroupWriter rowGroup, Array data)
    {
        // Takes the row group's next column, so the call order must match the schema.
        using var writer = rowGroup.NextColumn().LogicalWriter<float[]>();
        float[][]? typedData = (float[][])data;
        writer.WriteBatch(typedData);
    }

    public Column CreateColumnDefinition(string name)
    {
        return new Column<float[]>(name);
    }
}
