/*
 * Writes a byte[][] column through ParquetSharp, one byte array per row, and declares it as a
 * byte[] column.
 */
using System;
using ParquetSharp;
using RowGroupWriter = ParquetSharp.RowGroupWriter;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Codecs;

public class ByteArraySharpCodec : IParquetSharpCodec
{
    public void WriteColumn(RowGroupWriter rowGroup, Array data)
    {
        // Takes the row group's next column, so calls must follow the schema's column order.
        using var writer = rowGroup.NextColumn().LogicalWriter<byte[]>();
        byte[][]? typedData = (byte[][])data;
        writer.WriteBatch(typedData);
    }

    public Column CreateColumnDefinition(string name)
    {
        return new Column<byte[]>(name);
    }
}
