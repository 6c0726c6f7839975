using System;
using System.Reflection;
using System.Threading.Tasks;
using Parquet;
using Parquet.Schema;
using ParquetSharp;
using RowGroupWriter = Parquet.ParquetRowGroupWriter;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream;

/// <summary>
/// Binds one column of a columnizer to a codec for each of the two storage libraries, so the same
/// column can be read or written through either.
/// </summary>
public class ParquetField
{
    private readonly IParquetColumnCodec codec;
    private readonly IParquetSharpCodec sharpCodec;
    private readonly Func<IColumnizer, Array> getData;
    private DataField? dataField;
    /// <summary>
    /// The array field holding the column: a columnizer field, or a member of a column group.
    /// </summary>
    public readonly FieldInfo OhcoField;

    public ParquetField(FieldInfo ohcoField, IParquetColumnCodec codec, IParquetSharpCodec sharpCodec)
        : this(ohcoField, ohcoField.Name, codec, sharpCodec, columnizer => (Array)ohcoField.GetValue(columnizer))
    {
    }

    public ParquetField(FieldInfo ohcoField, string name, IParquetColumnCodec codec, IParquetSharpCodec sharpCodec,
        Func<IColumnizer, Array> getData)
    {
        OhcoField = ohcoField;
        Name = name;
        this.codec = codec;
        this.sharpCodec = sharpCodec;
        this.getData = getData;
    }

    /// <summary>
    /// The column definition is built on first use and cached, so reads and writes share one
    /// DataField instance.
    /// </summary>
    public DataField DataField => dataField ?? (dataField = codec.CreateDataField(Name));
    public string Name { get; }

    /// <summary>
    /// The column's buffer in the given columnizer (capacity-sized, not trimmed to RowCount).
    /// </summary>
    public Array GetData(IColumnizer columnizer) => getData(columnizer);

    /// <summary>
    /// The returned array has the record field's element type, decoded by the codec using the row
    /// group's row count.
    /// </summary>
    public Task<Array> ReadColumn(ParquetRowGroupReader reader)
    {
        return codec.ReadAsync(reader, DataField);
    }

    public Task WriteColumn(RowGroupWriter writer, Array data)
    {
        return codec.WriteAsync(writer, DataField, data);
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
