/*
 * Writes a short[][] column through ParquetSharp, declaring it with the non-generic Column
 * constructor for short[].
 */
using System;
using ParquetSharp;
using RowGroupWriter = ParquetSharp.RowGroupWriter;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Codecs;

public class Int16ArraySharpCodec : IParquetSharpCodec
{
    public void WriteColumn(RowGroupWriter rowGroup, Array data)
    {
        // Takes the row group's next column, so the call order must match the schema.
        using var writer = rowGroup.NextColumn().LogicalWriter<short[]>();
        short[][]? typedData = (short[][])data;
        writer.WriteBatch(typedData);
    }

    public Column CreateColumnDefinition(string name)
    {
        return new Column(typeof(short[]), name);
    }
}
