using System;
using System.Reflection;
using Parquet;
using Parquet.Data;
using ParquetSharp;
using RowGroupWriter = Parquet.ParquetRowGroupWriter;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream;

/// <summary>
/// Binds one record field to a codec for each of the two storage libraries, so the same field can
/// be read or written through either.
/// </summary>
public class ParquetField
{
    private readonly IParquetCodec codec;
    private readonly IParquetSharpCodec sharpCodec;
    private DataField? dataField;
    public readonly FieldInfo OhcoField;

    public ParquetField(FieldInfo ohcoField, IParquetCodec codec, IParquetSharpCodec sharpCodec)
    {
        OhcoField = ohcoField;
        this.codec = codec;
        this.sharpCodec = sharpCodec;
    }

    /// <summary>
    /// The column definition is built on first use and cached, so reads and writes share one
    /// DataField instance.
    /// </summary>
    public DataField DataField => dataField ?? (dataField = codec.CreateColumnDefinition(Name));
    public string Name => OhcoField.Name;

    /// <summary>
    /// The returned array has the record field's element type, decoded by the codec using the row
    /// group's row count.
    /// </summary>
    public Array ReadColumn(ParquetRowGroupReader reader)
    {
        DataColumn column = reader.ReadColumn(DataField);
        return codec.GetColumnValues(reader.RowCount, column);
    }

    public void WriteColumn(RowGroupWriter writer, Array data)
    {
        DataColumn column = codec.CreateColumn(DataField, data);
        writer.WriteColumn(column);
    }

    /// <summary>
    /// Writes into whichever column the ParquetSharp row group is at next, so fields must be
    /// written in schema order.
    /// </summary>
    public void WriteColumn(ParquetSharp.RowGroupWriter writer, Array data)
    {
        sharpCodec.WriteColumn(writer, data);
    }

    public Column CreateParquetSharpColumn()
    {
        return sharpCodec.CreateColumnDefinition(Name);
    }
}
