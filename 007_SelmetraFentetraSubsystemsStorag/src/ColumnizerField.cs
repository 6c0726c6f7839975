/*
 * Creates the arrays behind one public columnizer field and writes them as Parquet columns. The
 * constructor builds the field's value with maxRows as its size argument and stores it in the
 * columnizer. It then makes one ColumnDefinition for a plain array, or one per leaf array for a
 * ColumnGroup. Write reads the current values back and cuts each array to the columnizer's
 * RowCount before handing it to its column.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Groups;
using Parquet;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream;

public class ColumnizerField
{
	public readonly FieldInfo Field;
	public readonly ColumnDefinition[] ColumnDefinitions;

	public ColumnizerField(IColumnizer columnizer, FieldInfo field, int maxRows)
	{
		var instance = Activator.CreateInstance(field.FieldType, maxRows);
		field.SetValue(columnizer, instance);
		Field = field;

		// if type is ColumnGroup, get member arrays to columnize
		// data values directly
		if (instance is ColumnGroup columnGroup)
		{
			// each group member is a column
			ColumnDefinitions = columnGroup.GetColumnDefinitions(field).ToArray();
		}
		else
		{
			// list is a simple array
			ColumnDefinitions = new[]
			{
				new ColumnDefinition(field, field.Name),
			};
		}
	}

	public async Task Write(
		ParquetRowGroupWriter groupWriter,
		IColumnizer columnizer
	)
	{
		// GetData and GetColumnDefinitions walk the group in the same order, so data array i
		// belongs to definition i; a count mismatch throws.
		if (Field.GetValue(columnizer) is ColumnGroup columnGroup)
		{
			var dataArray = columnGroup.GetData().ToArray();
			if (dataArray.Length != ColumnDefinitions.Length)
			{
				throw new Exception();
			}

			// if file is group, map array1[i] to column1
			for (var i = 0; i < ColumnDefinitions.Length; i++)
			{
				var col = ColumnDefinitions[i];
				var data = dataArray[i];
				data = TrimArray(col.ArrayField, data, columnizer.RowCount);
				await col.WriteColumn(
					groupWriter,
					data
				);
			}
		}
		else
		{
			// one-to-one
			var col = ColumnDefinitions[0];
			var data = (Array)col.ArrayField.GetValue(columnizer);
			data = TrimArray(col.ArrayField, data, columnizer.RowCount);
			await col.WriteColumn(
				groupWriter,
				data
			);
		}
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private static Array TrimArray(FieldInfo field, Array array, int length)
	{
		if (array.Length <= length)
		{
			return array;
		}
		else
		{
			// For example, a 128-slot float[] with RowCount 40 yields a new 40-element float[]
			// holding rows 0 to 39; an array no longer than RowCount is returned as is.
			var tmp = (Array)Activator.CreateInstance(field.FieldType, length);
			Array.Copy(array, tmp, length);
			return tmp;
		}
	}
}
