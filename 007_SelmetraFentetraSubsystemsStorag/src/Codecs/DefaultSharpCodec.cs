using System;
using ParquetSharp;
using RowGroupWriter = ParquetSharp.RowGroupWriter;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Codecs;

/// <summary>
/// The cast assumes the data array is already TParquet[]; the column is declared as TParquet
/// too.
/// </summary>
internal class DefaultSharpCodec<TOhco, TParquet> : IParquetSharpCodec
{
    public void WriteColumn(RowGroupWriter rowGroup, Array data)
    {
        using var writer = rowGroup.NextColumn().LogicalWriter<TParquet>();

        TParquet[] typedData = (TParquet[])data;
        writer.WriteBatch(typedData);
    }

    public Column CreateColumnDefinition(string name)
    {
        return new Column<TParquet>(name);
    }
}
