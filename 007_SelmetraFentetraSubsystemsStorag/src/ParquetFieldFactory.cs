using System;
using System.Collections.Generic;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Codecs;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream;

public class ParquetFieldFactory
{
    /// <summary>
    /// Keyed by the exact field type; uint fields are stored as int columns. Any type missing here
    /// cannot be stored.
    /// </summary>
    private static readonly Dictionary<Type, IParquetCodec> Codecs = new Dictionary<Type, IParquetCodec>
    {
        [typeof(DateTime[])] = new DateTimeCodec(),

        [typeof(float[])] = new DefaultCodec<float, float>(),
        [typeof(long[])] = new DefaultCodec<long, long>(),
        [typeof(uint[])] = new DefaultCodec<uint, int>(),
        [typeof(int[])] = new DefaultCodec<int, int>(),
        [typeof(ushort[])] = new DefaultCodec<ushort, ushort>(),
        [typeof(short[])] = new DefaultCodec<short, short>(),
        [typeof(byte[])] = new DefaultCodec<byte, byte>(),

        [typeof(float[][])] = new SingleArrayCodec(),
        [typeof(uint[][])] = new UInt32ArrayCodec(),
        [typeof(byte[][])] = new ByteArrayCodec(),
        [typeof(ushort[][])] = new UInt16ArrayCodec(),
        [typeof(short[][])] = new Int16ArrayCodec()
    };

    /// <summary>
    /// Must list the same types as Codecs, because Create needs a match in both tables.
    /// </summary>
    private static readonly Dictionary<Type, IParquetSharpCodec> SharpCodecs = new()
    {
        [typeof(DateTime[])] = new DateTimeSharpCodec(),

        [typeof(float[])] = new DefaultSharpCodec<float, float>(),
        [typeof(long[])] = new DefaultSharpCodec<long, long>(),
        [typeof(uint[])] = new DefaultSharpCodec<uint, int>(),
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
    /// Throws NotSupportedException when either table lacks the field type, so a field is never
    /// half supported.
    /// </summary>
    public static ParquetField Create(System.Reflection.FieldInfo ohcoField)
    {
        if (Codecs.TryGetValue(ohcoField.FieldType, out IParquetCodec? codec) &&
            SharpCodecs.TryGetValue(ohcoField.FieldType, out IParquetSharpCodec? sharpCodec))
            return new ParquetField(ohcoField, codec, sharpCodec);
        else
            throw new NotSupportedException($"can't create parquet field for ohco type {ohcoField.FieldType} ({ohcoField.Name})");
    }
}
