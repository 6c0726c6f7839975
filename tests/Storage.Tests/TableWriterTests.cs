using Selmetra.Fentetra.Lib.Ohco.Tables;
using Selmetra.Fentetra.Lib.Ohco.Types;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers;

namespace Storage.Tests;

public class TableWriterTests
{
	private static readonly DateTime T0 = new(2024, 5, 1, 12, 0, 0, DateTimeKind.Utc);

	/// <summary>
	/// The background writer flushes a full columnizer per row group (Recordings: 128 rows), the
	/// rest on Dispose; the reader gives the rows back in order.
	/// </summary>
	[Fact]
	public async Task TableWriterWritesRowGroupsInTheBackgroundAndReaderReadsThemBack()
	{
		var file = new MemoryStream();
		using (var writer = new ParquetTableWriter<OhcoTable77>(file, () => new Columnizer77(ParquetRowGroupLimits.Recordings), CancellationToken.None))
		{
			for (var i = 0; i < 300; i++)
				writer.AddRow(OhcoTimestamp.FromDateTime(T0.AddSeconds(i)), new OhcoTable77 { __version = 0x80000000u + (uint)i, __extra = new byte[i % 3] }, 8);
		}

		file.Position = 0;
		using var reader = new ParquetTableReader<Columnizer77, OhcoTable77>(file);
		Assert.Equal(3, await reader.GetRowGroupCount());
		var index = 0;
		foreach (var (group, rows) in new[] { (0, 128), (1, 128), (2, 44) })
		{
			var columnizer = await reader.ReadRowGroup(group);
			Assert.Equal(rows, columnizer.RowCount);
			for (var r = 0; r < rows; r++, index++)
			{
				var row = columnizer.GetRow(r, out var timestamp);
				Assert.Equal(T0.AddSeconds(index), timestamp);
				Assert.Equal(0x80000000u + (uint)index, row.__version);
				Assert.Equal(index % 3, row.__extra.Length);
			}
		}
	}

	[Fact]
	public async Task ReaderRejectsAFileOfAnotherTable()
	{
		var (columnizer, _) = ColumnizerRoundTripTests.Fill(typeof(Columnizer89));
		using var reader = new ParquetTableReader<Columnizer77, OhcoTable77>(new MemoryStream(await ColumnizerRoundTripTests.WriteNet(columnizer)));
		var e = await Assert.ThrowsAsync<Exception>(() => reader.ReadRowGroup(0));
		Assert.Contains("not found in parquet stream", e.Message);
	}

	/// <summary>
	/// Bigs bounds a row group by the summed row sizes (512 MiB); a group's capacity counts every
	/// column of its column groups, so 107 (2004 floats a row) gets far fewer rows than its
	/// 20 bytes of plain columns would allow.
	/// </summary>
	[Fact]
	public void RowGroupLimitsBoundRowsPerGroup()
	{
		var bigs = new Columnizer89();
		var added = 0;
		while (!bigs.IsFull())
		{
			bigs.AddRow(OhcoTimestamp.FromDateTime(T0), new OhcoTable89(), 1024 * 1024);
			added++;
		}

		Assert.Equal(ParquetRowGroupLimits.Bigs.MaxSize / (1024 * 1024), added);

		var limits = new ParquetRowGroupLimits.Limits { MaxRows = 1024 * 1024, MaxSize = 1024 * 1024 };
		var grouped = new Columnizer107(limits);
		Assert.True(grouped.GuessRowSize() >= 2004 * 4);
		Assert.True(grouped.GuessAllocatedMemory() <= limits.MaxSize);
	}
}
