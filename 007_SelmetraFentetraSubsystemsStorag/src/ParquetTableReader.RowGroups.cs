using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Parquet;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream;

/// <summary>
/// Reads a table file written through the columnizer's Net codecs back into columnizers, one row
/// group at a time; GetRow on the returned columnizer rebuilds the Ohco rows.
/// </summary>
public partial class ParquetTableReader<TColumnizer, TTable> : IDisposable
{
	private async Task OpenReader()
	{
		stream ??= File.OpenRead(filePath);
		__reader = await ParquetReader.CreateAsync(stream);

		// The file must hold exactly the columnizer's columns.
		var columnDefinitions = CreateColumnizer(1).Fields.SelectMany(field => field.ColumnDefinitions).ToArray();
		ValidateFields(columnDefinitions, __reader.Schema.GetDataFields());
	}

	public async Task<int> GetRowGroupCount()
	{
		return (await Reader()).RowGroupCount;
	}

	/// <summary>
	/// Returns a new columnizer holding the rows of the given row group.
	/// </summary>
	public async Task<TColumnizer> ReadRowGroup(int rowGroupIndex)
	{
		var reader = await Reader();
		var fileFields = reader.Schema.GetDataFields();
		using var groupReader = reader.OpenRowGroupReader(rowGroupIndex);
		var rowCount = (int)groupReader.RowCount;
		var columnizer = CreateColumnizer(rowCount);

		foreach (var field in columnizer.Fields)
		{
			// Column groups hand out their member arrays in column order, a plain field is its own
			// array; both are filled in place.
			var buffers = field.Field.GetValue(columnizer) is Groups.ColumnGroup group
				? group.GetData().ToArray()
				: new[] { (Array)field.Field.GetValue(columnizer) };

			for (var i = 0; i < field.ColumnDefinitions.Length; i++)
			{
				var col = field.ColumnDefinitions[i];
				var fileField = fileFields.Single(a => a.Name == col.ColumnName);
				var values = await col.Codec.ReadAsync(groupReader, fileField);
				Array.Copy(values, buffers[i], rowCount);
			}
		}

		if (rowCount > 0)
		{
			columnizer.ForceLength(rowCount, 0);
		}

		return columnizer;
	}

	private static TColumnizer CreateColumnizer(int maxRows)
	{
		var limits = new ParquetRowGroupLimits.Limits { MaxRows = Math.Max(maxRows, 1), MaxSize = int.MaxValue };
		return (TColumnizer)Activator.CreateInstance(typeof(TColumnizer), limits);
	}
}
