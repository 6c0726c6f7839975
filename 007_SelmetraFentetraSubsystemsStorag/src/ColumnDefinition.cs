using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Codecs;
using Parquet;
using Parquet.Data;
using Parquet.Schema;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream;

/// <summary>
/// Maps one array field of a columnizer to one data column, picking a codec by the field's exact
/// array type.
/// </summary>
public class ColumnDefinition
{
	private static readonly Dictionary<Type, IParquetCodec> Codecs = new()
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
		[typeof(short[][])] = new Int16ArrayCodec(),
	};

	public readonly FieldInfo ArrayField;
	public readonly IParquetCodec Codec;
	public readonly string ColumnName;

	private DataField dataField;

	public ColumnDefinition(FieldInfo arrayField, string columnName)
	{
		// Lookup is by exact type, so an unlisted element type or a jagged array not in the table
		// fails here at construction rather than at write time.
		if (!Codecs.TryGetValue(arrayField.FieldType, out var codec))
		{
			throw new NotSupportedException(
				$"can't create parquet field for ohco type {arrayField.FieldType} ({arrayField.Name})"
			);
		}

		ArrayField = arrayField;
		Codec = codec;
		ColumnName = columnName;
	}

	public DataField DataField
	{
		// Created lazily once and reused, so every row group writes against the same DataField
		// instance.
		get { return dataField ?? (dataField = Codec.CreateColumnDefinition(ColumnName)); }
	}

	public async Task WriteColumn(
		ParquetRowGroupWriter groupWriter,
		Array data
	)
	{
		// Data may already be trimmed to the row count, so its length decides how many values the
		// column holds.
		var dataColumn = Codec.CreateColumn(DataField, data);

		await groupWriter.WriteColumnAsync(dataColumn);
	}
}
