/*
 * Builds ParquetField objects that pair a Parquet.Net codec with a ParquetSharp codec, chosen by
 * the exact .NET type of the array field. A plain columnizer field becomes one column. A field
 * holding a column group becomes one column per group member, read from that group at call time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Codecs;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Groups;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream;

public class ParquetFieldFactory
{
    /// <summary>
    /// Must list the same types as ColumnCodecFactory, because Create needs a match in both tables.
    /// </summary>
    private static readonly Dictionary<Type, IParquetSharpCodec> SharpCodecs = new()
    {
        [typeof(DateTime[])] = new DateTimeSharpCodec(),

        [typeof(float[])] = new DefaultSharpCodec<float, float>(),
        [typeof(long[])] = new DefaultSharpCodec<long, long>(),
        [typeof(uint[])] = new DefaultSharpCodec<uint, uint>(),
        [typeof(int[])] = new DefaultSharpCodec<int, int>(),
        [typeof(ushort[])] = new DefaultSharpCodec<ushort, ushort>(),
        [typeof(short[])] = new DefaultSharpCodec<short, short>(),
        [typeof(byte[])] = new DefaultSharpCodec<byte, byte>(),

        [typeof(float[][])] = new SingleArraySharpCodec(),
        [typeof(uint[][])] = new UInt32ArraySharpCodec(),
        [typeof(byte[][])] = new ByteArraySharpCodec(),
        [typeof(ushort[][])] = new UInt16ArraySharpCodec(),
        [typeof(short[][])] = new Int16ArraySharpCodec()
    };

    /// <summary>
    /// ColumnCodecFactory is asked first. Then the field type must match a key here exactly, or
    /// NotSupportedException names the type and the field.
    /// </summary>
    public static ParquetField Create(System.Reflection.FieldInfo ohcoField)
    {
        var codec = ColumnCodecFactory.CreateCodec(ohcoField);
        if (SharpCodecs.TryGetValue(ohcoField.FieldType, out IParquetSharpCodec? sharpCodec))
            return new ParquetField(ohcoField, codec, sharpCodec);
        else
            throw new NotSupportedException($"can't create parquet field for ohco type {ohcoField.FieldType} ({ohcoField.Name})");
    }

    /// <summary>
    /// One ParquetField per data column of a columnizer field: the field itself, or each member
    /// array of a column group, in the order of ColumnizerField.ColumnDefinitions.
    /// </summary>
    public static IEnumerable<ParquetField> Create(ColumnizerField field)
    {
        // The iterator runs lazily, so nothing is checked until it is enumerated. A single
        // definition backed by the field itself is a plain array field, which the reflection-based
        // overload handles.
        if (field.ColumnDefinitions.Length == 1 && field.ColumnDefinitions[0].ArrayField == field.Field)
        {
            yield return Create(field.Field);
            yield break;
        }

        for (var i = 0; i < field.ColumnDefinitions.Length; i++)
        {
            var col = field.ColumnDefinitions[i];
            // The copy is needed because every lambda would otherwise share the one for variable.
            // Each would then read element ColumnDefinitions.Length, and ElementAt would throw.
            var index = i;
            // The indexer throws KeyNotFoundException for an unlisted member type. The lambda
            // fetches the group from the columnizer again on every call.
            yield return new ParquetField(col.ArrayField, col.ColumnName, col.Codec, SharpCodecs[col.ArrayField.FieldType],
                columnizer => ((ColumnGroup)field.Field.GetValue(columnizer)).GetData().ElementAt(index));
        }
    }
}
