/*
 * Holds the file metadata that maps columns to custom types, and the reading side of a table. A
 * custom type is stored under "ctype:" plus the column name, with the type's full name as the
 * value. It is resolved only within this assembly. The reader opens on first use and supplies
 * checks that compare file fields with column definitions in both directions. Dispose closes the
 * Parquet reader and, for a path, the stream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Groups;
using Parquet;
using Parquet.Data;
using Parquet.Schema;
using Serilog;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream;

public class ParquetFileCustomMetadata
{
	private const string CustomTypePrefix = "ctype:";

	private readonly Dictionary<string, string> dic = new();

	public static ParquetFileCustomMetadata Read(ParquetReader reader)
	{
		var metadata = new ParquetFileCustomMetadata();
		if (reader.CustomMetadata != null)
		{
			foreach (var item in reader.CustomMetadata)
			{
				// Add throws on a repeated key, unlike the indexer used by SetCustomType.
				metadata.dic.Add(item.Key, item.Value);
			}
		}

		return metadata;
	}

	public void Write(ParquetWriter writer)
	{
		writer.CustomMetadata = dic;
	}

	public void SetCustomType(DataField field, Type customType)
	{
		dic[GetCustomTypeKey(field)] = customType.FullName;
	}

	public Type GetCustomTypeOrDefault(DataField field)
	{
		if (dic.TryGetValue(GetCustomTypeKey(field), out var str))
		{
			// Also returns null when the name is not a type in this assembly.
			return typeof(ParquetFileCustomMetadata).Assembly.GetType(str);
		}

		return null;
	}

	private string GetCustomTypeKey(DataField field)
	{
		return CustomTypePrefix + field.Name;
	}
}

public partial class ParquetTableReader<TColumnizer, TTable>
	where TColumnizer : Columnizer<TTable>
{
	private Stream stream;

	private readonly string filePath;
	private ParquetReader __reader;

	public ParquetTableReader(string filePath)
	{
		this.filePath = filePath;
	}

	public ParquetTableReader(Stream stream)
	{
		this.stream = stream;
	}

	public void Dispose()
	{
		__reader?.DisposeAsync().AsTask().GetAwaiter().GetResult();
		if (filePath != null)
		{
			// When built from a Stream, filePath is null, so that stream is left for the caller to
			// close.
			stream?.Dispose();
		}
	}

	protected async Task<ParquetReader> Reader()
	{
		if (__reader == null)
		{
			await OpenReader();
		}

		return __reader;
	}

	private static void ValidateFieldNames(string[] dataFieldNames, string[] fileFieldNames)
	{
		// fail on data fields not in file
		if (dataFieldNames != null)
		{
			var missing = dataFieldNames
				.Where(data => fileFieldNames.All(file => file != data))
				.ToArray();

			if (missing.Any())
			{
				throw new Exception("field " + string.Join(",", missing) + " not found in parquet stream");
			}
		}
	}

	private static void ValidateFields(ColumnDefinition[] columnDefinitions, DataField[] fileFields)
	{
		// fail on missing file fields
		foreach (var col in columnDefinitions)
		{
			// SingleOrDefault also throws if two file fields share the name.
			if (fileFields.SingleOrDefault(a => a.Name == col.ColumnName) == null)
			{
				throw new Exception($"{typeof(TColumnizer)} column {col.ColumnName} not found in parquet stream");
			}
		}

		// fail on unmapped file fields
		foreach (var fileField in fileFields)
		{
			if (columnDefinitions.SingleOrDefault(
					    a => a.ColumnName == fileField.Name
				    ) == null)
			{
				throw new Exception(
					$"parquet stream column {fileField.Name} not found in {typeof(TColumnizer)}"
				);
			}
		}
	}
}
