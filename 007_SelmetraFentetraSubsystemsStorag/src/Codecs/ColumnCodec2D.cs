/*
 * Encodes a column whose rows are variable-length arrays of a value type as a Parquet repeated
 * field, and decodes it back. Writing flattens the jagged rows into one value sequence plus
 * repetition levels, where 0 starts a row and 1 continues it. Reading pulls values, definition
 * levels and repetition levels from the chunk and rebuilds the rows from them. An empty row is
 * written as one null placeholder, which reads back as definition level 0 and becomes an empty
 * array.
 */
using Parquet.Schema;
using Parquet;
using System.Threading.Tasks;
using System.Collections.Generic;
using System;
using System.IO;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Codecs;

/// <summary>
/// Read/write list type columns.
/// Each row is a variable-length list of T; an empty row is stored as a single undefined entry.
/// https://github.com/apache/parquet-format/blob/master/LogicalTypes.md#nested-types
/// </summary>
public class ColumnCodec2D<T> : IParquetColumnCodec where T : struct
{
    public async Task WriteAsync(ParquetRowGroupWriter writer, DataField field, Array rows)
    {
        // The caller must pass a jagged T[][]; any other array type throws InvalidCastException
        // here.
        var rows2d = (T[][])rows;
        var flatValues = FlattenValues(rows2d, out var repetitionLevels);
        await writer.WriteAsync<T>(field, flatValues, repetitionLevels);
    }

    public async Task<Array> ReadAsync(ParquetRowGroupReader reader, DataField field)
    {
        var metaData = reader.GetMetadata(field)?.MetaData;
        if (metaData == null)
        {
            throw new InvalidDataException("Chunk metadata is not available.");
        }

        // total element count is not known in advance because of arrays, information exists in chunk metadata
        var totalElements = metaData.NumValues;
        // All three buffers are sized by the chunk's value count, which includes one placeholder
        // per empty row.
        var flatValues = new T[totalElements];
        var definitionLevels = new int[totalElements];
        var repetitionLevels = new int[totalElements];

        // you MUST read both R and D levels when reading complex type, as there is no other way to reconstruct null elements location.
        await reader.ReadRawAsync<T>(field, flatValues, definitionLevels, repetitionLevels);

        return UnflattenValues(flatValues, repetitionLevels, definitionLevels);
    }
    public DataField CreateDataField(String name)
    {
        // The field is nullable so that the null placeholder written for an empty row can be
        // stored.
        return new DataField(name, typeof(T), isNullable: true, isArray: true);
    }
    private T?[] FlattenValues(T[][] rows, out int[] repetitionLevels)
    {
        var totalElements = 0;
        foreach (var row in rows)
        {
            // An empty row still takes one slot for its placeholder, so [[1,2],[],[3]] needs 4
            // slots.
            totalElements += row.Length == 0 ? 1 : row.Length;
        }

        var flatValues = new T?[totalElements];
        repetitionLevels = new int[totalElements];

        var valueIndex = 0;
        var levelIndex = 0;

        foreach (var row in rows)
        {
            if (row.Length == 0)
            {
                // The default of T? is null, so the placeholder is a null entry that starts its
                // row with repetition level 0.
                flatValues[valueIndex++] = default;
                repetitionLevels[levelIndex++] = 0;
                continue;
            }

            flatValues[valueIndex++] = row[0];
            repetitionLevels[levelIndex++] = 0;

            for (var i = 1; i < row.Length; i++)
            {
                flatValues[valueIndex++] = row[i];
                repetitionLevels[levelIndex++] = 1;
            }
        }

        return flatValues;
    }
    private T[][] UnflattenValues(T[] flatValues, int[] repetitionLevels, int[] definitionLevels)
    {
        if (flatValues.Length != repetitionLevels.Length || flatValues.Length != definitionLevels.Length)
        {
            throw new ArgumentException("Input arrays must have the same length.");
        }

        var rows = new List<T[]>();
        var currentRow = new List<T>();
        // Kept apart from i because it advances only when a value is added, not on placeholders.
        var flatValueIdx = 0;

        // Example: values [1,2,_,3] with repetition [0,1,0,0] and definition [1,1,0,1] close [1,2]
        // at the placeholder at i=2, close [] when 3 starts a new row, and add [3] after the loop.
        for (int i = 0; i < flatValues.Length; i++)
        {
            var repetitionLevel = repetitionLevels[i];
            var definitionLevel = definitionLevels[i];

            if (repetitionLevel == 0 && definitionLevel == 0)
            {
                if (i > 0)
                {
                    rows.Add(currentRow.ToArray());
                }
                // Leaving currentRow empty lets the next level-0 entry flush it as the empty row.
                currentRow.Clear();
                continue;
            }

            if (repetitionLevel == 0 && i > 0)
            {
                rows.Add(currentRow.ToArray());
                currentRow.Clear();
            }

            // This field has only definition levels 0 and 1, so any other level is rejected.
            if (definitionLevel != 1)
            {
                throw new InvalidDataException($"Unexpected definition level {definitionLevel} at position {i}. Expected 1 for non-null values.");
            }

            currentRow.Add(flatValues[flatValueIdx++]);
        }

        // Closes the last row, which no later level-0 entry flushed; for empty input the test is
        // false and an empty array is returned.
        if (rows.Count < flatValues.Length)
        {
            rows.Add(currentRow.ToArray());
        }

        return rows.ToArray();
    }
}
