/*
 * Base for row buffers that hold a table as parallel arrays, one per public field of the derived
 * class. The constructor sizes every array from the row-group limits and a reflective row-size
 * estimate, then wraps each field in a ColumnizerField, which allocates the array and stores it in
 * that field. Rows go in through AddRow until IsFull reports a limit reached. Clear resets the
 * counters so the same arrays can take the next group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Parquet.Schema;
using Selmetra.Fentetra.Lib.Ohco.Types;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Groups;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream;

public abstract class Columnizer<T> : IColumnizer
{
	private readonly ParquetRowGroupLimits.Limits limits;
	/// <summary>
	/// Row capacity of the allocated arrays; ForceLength can lower it to the forced count.
	/// </summary>
	private int maxRows;

	public abstract int TableId { get; }

	public int RowCount { get; protected set; }
	public IList<ColumnizerField> Fields => fields;
	public IList<ParquetField> DataFields => dataFields ??= CreateDataFields();

	public int GuessAllocatedMemory()
	{
		return maxRows * GuessRowSize();
	}

	public int Size { get; protected set; }

	/// <summary>
	/// Rough bytes per row from the public field element types; jagged arrays count as 10 elements,
	/// DateTime as 8 bytes, a column group as the sum of its member columns.
	/// </summary>
	public int GuessRowSize()
	{
		var size = 0;
		foreach (var field in GetType().GetFields().ToArray())
		{
			if (typeof(ColumnGroup).IsAssignableFrom(field.FieldType))
			{
				var group = (ColumnGroup)Activator.CreateInstance(field.FieldType, 0);
				// A group field is measured on an instance built with size 0; for example,
				// XColumns counts its three float arrays as 12 bytes.
				size += group.GetData().Sum(column => Marshal.SizeOf(column.GetType().GetElementType()));
				continue;
			}

			var elementType = field.FieldType.GetElementType();
			if (elementType == null)
				continue;

			if (elementType.IsArray)
			{
				// For example, an int[][] field counts as 10 * 4 = 40 bytes.
				size += 10 * Marshal.SizeOf(elementType.GetElementType() ?? typeof(int));
			}
			else if (elementType == typeof(DateTime))
			{
				size += 8;
			}
			else
			{
				size += Marshal.SizeOf(elementType);
			}
		}

		return size;
	}

	private readonly List<ColumnizerField> fields = new();
	private List<ParquetField> dataFields;

	protected Columnizer(ParquetRowGroupLimits.Limits limits)
	{
		var rowSize = GuessRowSize();
		// Example with the Recordings limits (128 rows, 1 MiB) and a 12-byte row: 1048576 / 12 =
		// 87381, so maxRows = 128.
		maxRows = Math.Min(limits.MaxRows, limits.MaxSize / rowSize);
		this.limits = limits;

		foreach (var field in GetType().GetFields())
		{
			fields.Add(new ColumnizerField(this, field, maxRows));
		}
	}

	private List<ParquetField> CreateDataFields()
	{
		var list = fields.SelectMany(columnizerField => ParquetFieldFactory.Create(columnizerField)).ToList();
		// Parquet.Net writes only DataFields attached to a schema; attached here, these columns can
		// go into a writer created from another columnizer of the same table.
		_ = new ParquetSchema(list.Select(field => (Field)field.DataField).ToArray());
		return list;
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public bool IsFull()
	{
		// Full on either the row capacity or the summed caller size estimates, whichever is
		// reached first.
		return RowCount >= maxRows || Size >= limits.MaxSize;
	}

	public void Clear()
	{
		// Only the counters reset; the arrays keep their old values, and writing trims each array
		// to RowCount.
		RowCount = 0;
		Size = 0;
	}

	protected abstract void Add(OhcoTimestamp timestamp, T row);

	public abstract T GetRow(int index, out DateTime timestamp);

	public void AddRow(OhcoTimestamp timestamp, object row, int estimatedRowSize)
	{
		AddRow(timestamp, (T)row, estimatedRowSize);
	}

	public void AddRow(OhcoTimestamp timestamp, T row, int estimatedRowSize)
	{
		Add(timestamp, row);
		// Size adds up the caller's estimate, not a measured size.
		Size += estimatedRowSize;
	}

	public void ForceLength(int forcedLength, int forcedSize)
	{
		if (forcedLength <= 0)
		{
			throw new ArgumentOutOfRangeException(nameof(forcedLength));
		}

		if (maxRows > 0 && forcedLength > maxRows)
		{
			throw new ArgumentOutOfRangeException(nameof(forcedLength), "must be <= capacity");
		}

		// Setting maxRows to the forced count makes IsFull true at once, so no further row is
		// taken.
		RowCount = forcedLength;
		maxRows = forcedLength;
		Size = forcedSize;
	}
}
