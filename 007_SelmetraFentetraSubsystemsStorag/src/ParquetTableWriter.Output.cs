using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Parquet;
using Parquet.Schema;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream;

/// <summary>
/// The output side: each full columnizer becomes one row group of the Parquet stream, written by
/// the flushing loop while the other columnizer takes new rows.
/// </summary>
public partial class ParquetTableWriter<TTable>
{
	private Stream output;
	private ParquetWriter writer;
	private Task flushingTask;
	private volatile bool stopping;
	private Exception flushingError;

	/// <summary>
	/// The output stream is left open on Dispose.
	/// </summary>
	public ParquetTableWriter(
		Stream output,
		Func<Columnizer<TTable>> columnizerFactory,
		CancellationToken cancellationToken
	) : this(columnizerFactory, cancellationToken)
	{
		this.output = output;
	}

	private async Task FlushingLoop()
	{
		try
		{
			var waitReady = new WaitAnyHelper(cancellationToken, flushingColumnizerReady);
			while (waitReady.Wait() && !stopping)
			{
				log.Verbose("flushing {Rows} rows", flushingColumnizer.RowCount);
				await WriteRowGroup(flushingColumnizer);
				flushingColumnizer.Clear();
				flushingColumnizerDone.Set();
			}
		}
		catch (Exception e)
		{
			log.Error(e, "flushing failed");
			flushingError = e;
		}
		finally
		{
			// AddRow does not wait for a flush that will never come.
			flushingColumnizerDone.Set();
			flushingTaskFinished.Set();
		}
	}

	private async Task WriteRowGroup(Columnizer<TTable> rows)
	{
		writer ??= await CreateWriter(rows);
		using var groupWriter = writer.CreateRowGroup();
		foreach (var field in rows.Fields)
		{
			await field.Write(groupWriter, rows);
		}
	}

	private Task<ParquetWriter> CreateWriter(Columnizer<TTable> rows)
	{
		// Both columnizers write their own DataFields, and Parquet.Net takes only fields attached to
		// a schema of this shape, so the other columnizer's fields get one too.
		_ = new ParquetSchema(Fields(rows == columnizer ? flushingColumnizer : columnizer));
		return ParquetWriter.CreateAsync(new ParquetSchema(Fields(rows)), output);
	}

	private static Field[] Fields(Columnizer<TTable> rows)
	{
		return rows.Fields.SelectMany(field => field.ColumnDefinitions).Select(col => (Field)col.DataField).ToArray();
	}

	/// <summary>
	/// Writes the rows still buffered as the last row group, then the file footer.
	/// </summary>
	public override void Dispose()
	{
		// Set once the loop has ended for any reason, so no wait below outlives it.
		var loopEnded = ((IAsyncResult)flushingTask).AsyncWaitHandle;
		if (!cancellationToken.IsCancellationRequested)
		{
			if (columnizer.RowCount > 0 && WaitHandle.WaitAny(new[] { flushingColumnizerDone, loopEnded }) == 0)
			{
				SwapColumnizers();
			}

			if (WaitHandle.WaitAny(new[] { flushingColumnizerDone, loopEnded }) == 0)
			{
				stopping = true;
				flushingColumnizerReady.Set();
			}
		}

		try
		{
			flushingTask.Wait();
		}
		catch (AggregateException)
		{
			// cancelled before the loop started
		}

		if (flushingError == null && !cancellationToken.IsCancellationRequested)
		{
			// A table without rows still gets a valid file with its schema.
			writer ??= CreateWriter(columnizer).GetAwaiter().GetResult();
		}

		writer?.DisposeAsync().AsTask().GetAwaiter().GetResult();
		writer = null;

		flushingColumnizerReady.Dispose();
		flushingColumnizerDone.Dispose();
		flushingTaskFinished.Dispose();

		if (flushingError != null)
		{
			throw new IOException("writing the Parquet stream failed", flushingError);
		}
	}
}
