/*
 * Finds every concrete columnizer in Columnizer89's namespace that derives from Columnizer<T>.
 * Each one gets three rows built by reflection, is written through both Parquet.Net and
 * ParquetSharp, and is read back into a fresh instance. Its rows are then compared field by field.
 * Value builds leaf values from one seed that every call advances. Diff returns the path of the
 * first mismatch. Failures from all types are collected, so a single run reports up to twenty of
 * them.
 */
using System.Reflection;
using System.Runtime.InteropServices;
using Parquet;
using Parquet.Schema;
using ParquetSharp;
using Selmetra.Fentetra.Lib.Ohco.Types;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers;
using Limits = Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.ParquetRowGroupLimits.Limits;

namespace Storage.Tests;

/// <summary>
/// Rows go into a columnizer with AddRow, out through the Net (Parquet.Net 6) or the Sharp
/// (ParquetSharp) writer as 004's parquetizers do it, back from the file into a fresh columnizer
/// and out again with GetRow.
/// </summary>
public class ColumnizerRoundTripTests
{
	/// <summary>
	/// Row i gets timestamp T0 plus i minutes, and GetRow's out time is checked against that.
	/// </summary>
	private static readonly DateTime T0 = new(2024, 5, 1, 12, 0, 0, DateTimeKind.Utc);
	private const int Rows = 3;

	/// <summary>
	/// Sorting by name keeps the failure list in a stable order.
	/// </summary>
	public static IEnumerable<Type> ColumnizerTypes() =>
		typeof(Columnizer89).Assembly.GetTypes()
			.Where(t => !t.IsAbstract && t.Namespace == typeof(Columnizer89).Namespace && TableType(t) != null)
			.OrderBy(t => t.Name);

	[Fact]
	public async Task EveryColumnizerRoundTripsThroughBothWriters()
	{
		var types = ColumnizerTypes().ToList();
		// The count found by reflection is pinned, so adding or removing a columnizer makes this
		// test fail.
		Assert.Equal(60, types.Count);
		var failures = new List<string>();
		foreach (var type in types)
		{
			try
			{
				var (columnizer, rows) = Fill(type);
				foreach (var writer in new[] { "Net", "Sharp" })
				{
					// One filled columnizer feeds both writers, and each read-back builds a new
					// instance.
					var back = writer == "Net" ? await ReadNet(type, await WriteNet(columnizer)) : ReadSharp(type, WriteSharp(columnizer));
					Assert.Equal(Rows, back.RowCount);
					for (var i = 0; i < Rows; i++)
					{
						// Invoke writes GetRow's out DateTime into slot 1 of this array.
						var args = new object[] { i, null };
						var row = type.GetMethod("GetRow").Invoke(back, args);
						Assert.Equal(T0.AddMinutes(i), (DateTime)args[1]);
						var diff = Diff(rows[i], row, $"{type.Name} {writer} row {i}");
						if (diff != null)
							failures.Add(diff);
					}
				}
			}
			catch (Exception e)
			{
				// Reflection wraps exceptions from invoked methods in TargetInvocationException,
				// so the inner exception is reported instead.
				failures.Add($"{type.Name}: {(e as TargetInvocationException)?.InnerException ?? e}");
			}
		}

		Assert.True(failures.Count == 0, string.Join("\n", failures.Take(20)));
	}

	[Fact]
	public void FactoryCreatesEveryColumnizerByItsTableId()
	{
		// Each type is created without arguments only to read its TableId, and the factory must
		// return that same type.
		var factory = new ColumnizerFactory(new ParquetRowGroupLimitsFactory());
		foreach (var type in ColumnizerTypes())
			Assert.IsType(type, factory.Create(((IColumnizer)Activator.CreateInstance(type)).TableId));
	}

	[Theory]
	[InlineData(typeof(Columnizer89), 4, "frequency")]
	[InlineData(typeof(Columnizer77), 3, "extra")]
	[InlineData(typeof(Columnizer107), 2007, "voltage_harm_h50_n_avg")]
	public async Task FlatJaggedAndGroupedColumnsKeepTheirSchemaInBothWriters(Type type, int columns, string column)
	{
		var (columnizer, _) = Fill(type);

		await using (var net = await ParquetReader.CreateAsync(new MemoryStream(await WriteNet(columnizer))))
		{
			var names = net.Schema.GetDataFields().Select(f => f.Name).ToList();
			Assert.Equal(columns, names.Count);
			Assert.Contains(column, names);
		}

		using var sharp = new ParquetFileReader(WriteSharp(columnizer));
		Assert.Equal(columns, sharp.FileMetaData.NumColumns);
		// ParquetSharp reports dotted column paths, so only the first element is compared with the
		// expected name.
		Assert.Contains(column, Enumerable.Range(0, columns).Select(i => sharp.FileMetaData.Schema.Column(i).Path.ToDotVector()[0]));
	}

	/// <summary>
	/// Array lengths that the tables' Set methods read as fixed counts (no MarshalAs size).
	/// </summary>
	private static readonly Dictionary<string, int> FixedLengths = new()
	{
		["RecordedHalfCycleSampleV2.voltage_sample"] = 4, ["RecordedHalfCycleSampleV2.current_sample"] = 4,
		["RecordedWaveSampleV2.voltage_sample"] = 4, ["RecordedWaveSampleV2.current_sample"] = 4,
		["OhcoTable75.voltage_scaling"] = 3, ["OhcoTable75.current_scaling"] = 3,
		["OhcoTable105.voltage_scaling"] = 4, ["OhcoTable105.current_scaling"] = 4,
		["OhcoTable112.voltage_scaling"] = 4,
	};

	/// <summary>
	/// Setting MaxSize to int.MaxValue leaves the row count as the only limit.
	/// </summary>
	internal static Limits LimitsOf(int rows) => new() { MaxRows = rows, MaxSize = int.MaxValue };

	/// <summary>
	/// Walks up the base-type chain and returns T from the first Columnizer&lt;T&gt; it meets, or
	/// null if there is none.
	/// </summary>
	internal static Type TableType(Type columnizer)
	{
		for (var t = columnizer; t != null; t = t.BaseType)
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Columnizer<>))
				return t.GetGenericArguments()[0];
		return null;
	}

	internal static (IColumnizer, object[]) Fill(Type type)
	{
		var columnizer = (IColumnizer)Activator.CreateInstance(type, LimitsOf(Rows));
		var seed = 0;
		// The seed is shared across all rows, so values do not restart at each row.
		var rows = Enumerable.Range(0, Rows).Select(i => Value(TableType(type), i, ref seed, 0)).ToArray();
		for (var i = 0; i < Rows; i++)
			columnizer.AddRow(OhcoTimestamp.FromDateTime(T0.AddMinutes(i)), rows[i], 100);
		return (columnizer, rows);
	}

	/// <summary>
	/// A distinct value for every leaf; arrays without a fixed size get `row` entries (row 0 empty)
	/// and fields named *count* hold that length.
	/// </summary>
	private static object Value(Type t, int row, ref int seed, int length)
	{
		// The seed is incremented before every kind of value, arrays and structs included.
		seed++;
		if (t == typeof(OhcoTimestamp)) return OhcoTimestamp.FromDateTime(T0.AddSeconds(seed));
		if (t.IsEnum)
		{
			var values = Enum.GetValues(t);
			// For example, an enum with three values and seed 4 gets the value at index 1.
			return values.GetValue(seed % values.Length);
		}

		if (t == typeof(float)) return seed + 0.25f;
		// Setting the high bit gives values above int.MaxValue.
		if (t == typeof(uint)) return 0x80000000u + (uint)seed;
		if (t == typeof(int)) return -seed;
		if (t == typeof(ushort)) return (ushort)(40000 + seed % 20000);
		if (t == typeof(short)) return (short)-(seed % 30000);
		if (t == typeof(byte)) return (byte)seed;
		// Shifting by 33 puts values beyond 32 bits; seed 1 gives 8589934592.
		if (t == typeof(long)) return (long)seed << 33;
		if (t.IsArray)
		{
			// The caller picks the length, and the elements are built with row as their length, so
			// nested arrays get row entries too.
			var array = Array.CreateInstance(t.GetElementType(), length);
			for (var i = 0; i < length; i++)
				array.SetValue(Value(t.GetElementType(), row, ref seed, row), i);
			return array;
		}

		var o = Activator.CreateInstance(t);
		// Read-only fields are skipped, so they keep the value the constructor gave them.
		foreach (var f in t.GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => !f.IsInitOnly))
		{
			// A MarshalAs SizeConst is used first, then the FixedLengths entry; a missing entry
			// counts as 0, which falls back to row.
			var sizeConst = f.GetCustomAttribute<MarshalAsAttribute>()?.SizeConst
				?? FixedLengths.GetValueOrDefault($"{t.Name}.{f.Name}");
			// For example, in row 2 a primitive field whose name contains count is set to 2,
			// matching the two-entry arrays beside it.
			f.SetValue(o, f.Name.Contains("count") && f.FieldType.IsPrimitive
				? Convert.ChangeType(row, f.FieldType)
				: Value(f.FieldType, row, ref seed, sizeConst > 0 ? sizeConst : row));
		}

		return o;
	}

	/// <summary>
	/// Null when equal, else the path of the first difference; padding is not stored.
	/// </summary>
	internal static string Diff(object a, object b, string path)
	{
		if (a == null || b == null)
			return a == b ? null : $"{path}: {a ?? "null"} != {b ?? "null"}";
		if (a is Array x)
		{
			var y = (Array)b;
			if (x.Length != y.Length) return $"{path}: length {x.Length} != {y.Length}";
			for (var i = 0; i < x.Length; i++)
				if (Diff(x.GetValue(i), y.GetValue(i), $"{path}[{i}]") is { } d)
					return d;
			return null;
		}

		var fields = a.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
		// Primitives and enums have no public instance fields, and OhcoTimestamp is compared as a
		// whole, so both are checked with Equals.
		if (fields.Length == 0 || a.GetType() == typeof(OhcoTimestamp))
			return a.Equals(b) ? null : $"{path}: {a} != {b}";
		// Fields named padding are not compared.
		return fields.Where(f => f.Name != "padding")
			.Select(f => Diff(f.GetValue(a), f.GetValue(b), $"{path}.{f.Name}"))
			.FirstOrDefault(d => d != null);
	}

	internal static async Task<byte[]> WriteNet(IColumnizer columnizer)
	{
		var fields = columnizer.DataFields;
		var stream = new MemoryStream();
		await using (var writer = await ParquetWriter.CreateAsync(new ParquetSchema(fields.Select(f => (Field)f.DataField).ToArray()), stream))
		{
			// All columns go into one row group, in DataFields order.
			using (var group = writer.CreateRowGroup())
				foreach (var f in fields)
					await f.WriteColumn(group, f.GetData(columnizer));
		}

		return stream.ToArray();
	}

	internal static async Task<IColumnizer> ReadNet(Type type, byte[] file)
	{
		// The reader is closed over both the columnizer type and its table type; ReadRowGroup(0)
		// returns a Task, whose Result is read by reflection.
		var readerType = typeof(ParquetTableReader<,>).MakeGenericType(type, TableType(type));
		using var reader = (IDisposable)Activator.CreateInstance(readerType, (Stream)new MemoryStream(file));
		var task = (Task)readerType.GetMethod("ReadRowGroup").Invoke(reader, new object[] { 0 });
		await task;
		return (IColumnizer)task.GetType().GetProperty("Result").GetValue(task);
	}

	internal static string WriteSharp(IColumnizer columnizer)
	{
		// The temp file is deleted by ReadSharp once it has been read back.
		var path = Path.GetTempFileName();
		var fields = columnizer.DataFields;
		using var writer = new ParquetFileWriter(path, fields.Select(f => f.CreateParquetSharpColumn()).ToArray());
		using (var group = writer.AppendRowGroup())
			foreach (var f in fields)
				f.WriteColumn(group, f.GetData(columnizer));
		// The writer is closed so the file is complete before anyone reads it.
		writer.Close();
		return path;
	}

	private static IColumnizer ReadSharp(Type type, string path)
	{
		var columnizer = (IColumnizer)Activator.CreateInstance(type, LimitsOf(Rows));
		using (var reader = new ParquetFileReader(path))
		using (var group = reader.RowGroup(0))
		{
			var fields = columnizer.DataFields;
			for (var i = 0; i < fields.Count; i++)
			{
				// Values are copied straight into the columnizer's own data buffers, not passed
				// through AddRow.
				var buffer = fields[i].GetData(columnizer);
				var element = buffer.GetType().GetElementType();
				using var column = group.Column(i);
				// DateTime buffers are read as long file times and converted through
				// OhcoTimestamp.
				Array values = element == typeof(DateTime)
					? ReadAll<long>(column).Select(t => OhcoTimestamp.FromFileTime(t).AsDateTime).ToArray()
					: (Array)typeof(ColumnizerRoundTripTests).GetMethod(nameof(ReadAll), BindingFlags.NonPublic | BindingFlags.Static)
						.MakeGenericMethod(element).Invoke(null, new object[] { column });
				// Only the first Rows entries of each buffer are filled.
				Array.Copy(values, buffer, Rows);
			}
		}

		File.Delete(path);
		// The buffers were filled without AddRow, so ForceLength is called with Rows and 0 before
		// RowCount is checked.
		type.GetMethod("ForceLength").Invoke(columnizer, new object[] { Rows, 0 });
		return columnizer;
	}

	private static T[] ReadAll<T>(ColumnReader column)
	{
		// Exactly Rows values are read from each column.
		using var reader = column.LogicalReader<T>();
		return reader.ReadAll(Rows);
	}
}
