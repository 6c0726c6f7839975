/*
 * Parquet.Net codec for one-value-per-row columns. Each TOhco maps to a nullable TParquet through
 * a pair of conversion delegates, which are either passed in with the DataType or taken from
 * TypeFactory.
 */
using System;
using Parquet.Data;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Codecs;

public class DefaultCodec<TOhco, TParquet> : ArrayCodec where TParquet : struct
{
    private readonly Func<TOhco, TParquet> convert;
    private readonly Func<TParquet, TOhco> convertBack;

    public DefaultCodec(Func<TOhco, TParquet> convert, Func<TParquet, TOhco> convertBack, DataType dataType)
        : base(dataType)
    {
        this.convert = convert;
        this.convertBack = convertBack;
    }

    public DefaultCodec()
        : base(Types.TypeFactory.GetDataTypeAndConversion<TOhco, TParquet>(out Func<TOhco, TParquet> convert, out Func<TParquet, TOhco> convertBack))
    {
        this.convert = convert;
        this.convertBack = convertBack;
    }

    public override DataColumn CreateColumn(DataField field, Array data)
    {
        TOhco[]? typedData = (TOhco[])data;
        var encodedColumn = new TParquet?[data.Length];
        for (int i = 0; i < data.Length; i++)
        {
            var encoded = typedData[i];
            // Applies only when TOhco is string: null or empty strings are stored as null instead
            // of going through convert.
            if (encoded is string value && string.IsNullOrEmpty(value))
                encodedColumn[i] = default;
            else
                encodedColumn[i] = convert(encoded);
        }

        return new DataColumn(field, encodedColumn);
    }

    /// <summary>
    /// Reads the first rowCount entries, so the stored data must hold at least that many. A null
    /// leaves default(TOhco), so a stored empty string comes back as null.
    /// </summary>
    public override Array GetColumnValues(long rowCount, DataColumn column)
    {
        TParquet?[] parquet = (TParquet?[])column.Data;
        TOhco[] result = new TOhco[rowCount];
        for (int i = 0; i < rowCount; i++)
        {
            TParquet? value = parquet[i];
            if (value != null)
                result[i] = convertBack(value.Value);
        }

        return result;
    }
}
