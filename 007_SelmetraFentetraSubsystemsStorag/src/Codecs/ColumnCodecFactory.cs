/*
 * Maps a field's declared array type to the codec that reads and writes it as a Parquet column.
 * Flat arrays of numbers go to the one-dimensional codec, DateTime[] goes to the date codec, and
 * jagged arrays go to the list codec.
 */
using Parquet.Schema;
using Parquet;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System;
using System.Reflection;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Codecs;

/// <summary>
/// Encapsulates how parquet file are physically written.
/// </summary>
public class ColumnCodecFactory
{
    /// <summary>
    /// Each codec instance is built once, and the same instance is returned for every lookup of its
    /// type.
    /// </summary>
    private static readonly Dictionary<Type, IParquetColumnCodec> Codecs = new()
    {
        [typeof(DateTime[])] = new ColumnCodecDateTime(),

        [typeof(Single[])] = new ColumnCodec1D<Single>(),

        [typeof(Int64[])] = new ColumnCodec1D<Int64>(),
        [typeof(UInt32[])] = new ColumnCodec1D<UInt32>(),
        [typeof(Int32[])] = new ColumnCodec1D<Int32>(),
        [typeof(UInt16[])] = new ColumnCodec1D<UInt16>(),
        [typeof(Int16[])] = new ColumnCodec1D<Int16>(),
        [typeof(Byte[])] = new ColumnCodec1D<Byte>(),

        [typeof(Single[][])] = new ColumnCodec2D<float>(),

        [typeof(UInt32[][])] = new ColumnCodec2D<UInt32>(),

        [typeof(Byte[][])] = new ColumnCodec2D<Byte>(),
        [typeof(UInt16[][])] = new ColumnCodec2D<UInt16>(),
        [typeof(Int16[][])] = new ColumnCodec2D<Int16>(),
    };

    public static IParquetColumnCodec CreateCodec(FieldInfo fieldInfo)
    {
        // Lookup is by exact type, so an unlisted type such as Double[] or Int64[][] throws
        // instead of falling back to another codec.
        if (!Codecs.TryGetValue(fieldInfo.FieldType, out IParquetColumnCodec? codec))
        {
            throw new NotSupportedException($"can't create parquet field for ohco type {fieldInfo.FieldType} ({fieldInfo.Name})");
        }

        return codec;
    }
}
