/*
 * Binds one array field to a named Parquet column: the codec is chosen from the field at
 * construction, and the schema field is built by that codec on first use and then reused for every
 * write.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Codecs;
using Parquet;
using Parquet.Schema;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream;

public class ColumnDefinition
{
	public readonly FieldInfo ArrayField;
	public readonly IParquetColumnCodec Codec;
	public readonly string ColumnName;

	private DataField dataField;

	public ColumnDefinition(FieldInfo arrayField, string columnName)
	{
		ArrayField = arrayField;
		Codec = ColumnCodecFactory.CreateCodec(arrayField);
		ColumnName = columnName;
	}

	public DataField DataField
	{
		// Built once per definition and cached, so every WriteColumn call passes the same
		// DataField.
		get { return dataField ?? (dataField = Codec.CreateDataField(ColumnName)); }
	}

	public async Task WriteColumn(
		ParquetRowGroupWriter groupWriter,
		Array data
	)
	{
		await Codec.WriteAsync(groupWriter, DataField, data);
	}
}
