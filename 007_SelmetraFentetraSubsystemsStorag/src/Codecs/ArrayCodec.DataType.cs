/*
 * Base for Parquet.Net codecs of jagged columns, where each row holds an array. It declares the
 * column as a nullable array field and offers static helpers for writing and reading. On write, a
 * T[][] is flattened into one list of nullable values and a matching list of repetition levels. On
 * read, rows are sized from those levels and then filled from the flat data. An empty row is
 * written as a single null and read back as an empty array.
 */
using System;
using System.Collections.Generic;
using Parquet.Data;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Codecs;

public abstract class ArrayCodec : IParquetCodec
{
    private readonly DataType parquetType;

    public abstract DataColumn CreateColumn(DataField field, Array data);
    public abstract Array GetColumnValues(long rowCount, DataColumn column);

    protected ArrayCodec(DataType parquetType)
    {
        this.parquetType = parquetType;
    }

    public DataField CreateColumnDefinition(string name)
    {
        // Every type except ByteArray is declared nullable, and the last argument flags the field
        // as an array.
        bool hasNulls = parquetType != DataType.ByteArray;
        return new DataField(name, parquetType, hasNulls, true);
    }

    /// <summary>
    /// Each row gets a 0, and each element after its first adds a 1, so an empty row still yields
    /// one 0; e.g. rows [a,b,c],[],[d] give 0,1,1,0,0.
    /// </summary>
    public static int[] GetRepetitionLevels<T>(T[][] array)
    {
        List<int> repetitions = new List<int>();
        for (int i = 0; i < array.Length; i++)
        {
            T[] subArray = array[i];
            if (subArray.Length >= 0)
                repetitions.Add(0);
            for (int j = 1; j < subArray.Length; j++)
                repetitions.Add(1);
        }

        return repetitions.ToArray();
    }

    /// <summary>
    /// An empty row adds one null, so the value count lines up with GetRepetitionLevels; e.g.
    /// [1,2],[],[3] gives 1,2,null,3 against levels 0,1,0,0.
    /// </summary>
    public static TParquet?[] GetAllValues<TOhco, TParquet>(TOhco[][] array, Func<TOhco, TParquet> convert) where TParquet : struct
    {
        List<TParquet?> values = new();
        foreach (TOhco[] subArray in array)
            if (subArray.Length == 0)
                values.Add(null);
            else
                foreach (TOhco o in subArray)
                    values.Add(convert(o));

        return values.ToArray();
    }

    public static DataColumn CreateColumnWithRepetition<TOhco, TParquet>(DataField field, TOhco[][] data, Func<TOhco, TParquet> convert) where TParquet : struct
    {
        TParquet?[] allValues = GetAllValues(data, convert);
        int[] levels = GetRepetitionLevels(data);
        return new DataColumn(field, allValues, levels);
    }

    /// <summary>
    /// Each 0 closes the row being counted and starts a new one of length 1, and each 1 lengthens
    /// it; e.g. 0,1,1,0,0 allocates lengths 3,1,1. Any other level throws, and rows after the last
    /// level stay null.
    /// </summary>
    public static T[][] AllocArrayFromRepetitionLevels<T>(long rowCount, int[] levels)
    {
        T[][] result = new T[rowCount][];
        int i = 0;
        int dataIndex = 0;
        foreach (int value in levels)
            switch (value)
            {
                case 0:
                    if (dataIndex > 0)
                        result[i++] = new T[dataIndex];
                    dataIndex = 1;
                    break;

                case 1:
                    dataIndex++;
                    break;

                default:
                    throw new Exception($"level {value} out of range");
            }

        // Closes the final row, since no later 0 ends it.
        if (dataIndex > 0)
            result[i] = new T[dataIndex];
        return result;
    }

    /// <summary>
    /// Consumes the flat data in row order. A null, which marks an empty row allocated with length
    /// 1, replaces that row with an empty array, so 0,1,0,0 with 1,2,null,3 gives [1,2],[],[3].
    /// </summary>
    public static TOhco[][] DecodeColumnWithRepetition<TOhco, TParquet>(long rowCount, DataColumn column, Func<TParquet, TOhco> convert) where TParquet : struct
    {
        TOhco[][] ohco = AllocArrayFromRepetitionLevels<TOhco>(rowCount, column.RepetitionLevels);
        TParquet?[] parquet = (TParquet?[])column.Data;
        int d = 0;
        for (int i = 0; i < ohco.Length; i++)
        {
            TOhco[] tabi = ohco[i];
            for (int j = 0; j < tabi.Length; j++)
            {
                TParquet? valIJ = parquet[d++];
                if (!valIJ.HasValue)
                    ohco[i] = new TOhco[0];
                else
                    tabi[j] = convert(valIJ.Value);
            }
        }

        return ohco;
    }
}
