/*
 * Writes a ushort[][] column through ParquetSharp, one ushort array per row, declared as a
 * ushort[] column.
 */
using System;
using ParquetSharp;
using RowGroupWriter = ParquetSharp.RowGroupWriter;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Codecs;

public class UInt16ArraySharpCodec : IParquetSharpCodec
{
    public void WriteColumn(RowGroupWriter rowGroup, Array data)
    {
        // Takes the row group's next column, so the call order must match the schema.
        using var writer = rowGroup.NextColumn().LogicalWriter<ushort[]>();
        ushort[][]? typedData = (ushort[][])data;
        writer.WriteBatch(typedData);
    }

    public Column CreateColumnDefinition(string name)
    {
        return new Column<ushort[]>(name);
    }
}
