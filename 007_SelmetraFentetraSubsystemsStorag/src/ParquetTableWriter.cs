/*
 * Double-buffers rows into Parquet row groups: the caller fills one columnizer while the other is
 * held for flushing by a background task. When the active one is full, AddRow waits for the
 * flush-done event or cancellation. It then swaps the two buffers and signals that a full buffer
 * is ready. The non-generic base lets callers hold writers of different row types and pass rows as
 * object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Selmetra.Fentetra.Lib.Ohco.Types;
using Serilog;
using Parquet;
using Parquet.Data;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream;

public abstract class ParquetTableWriter : IDisposable
{
	public abstract void Dispose();
	public abstract void AddRow(OhcoTimestamp time, object table, int tableSize);
}

public partial class ParquetTableWriter<TTable> : ParquetTableWriter
{
	private readonly ILogger log = Log.ForContext<ParquetTableWriter<TTable>>();

	private readonly CancellationToken cancellationToken;

	private Columnizer<TTable> columnizer;
	private Columnizer<TTable> flushingColumnizer;

	private readonly AutoResetEvent flushingColumnizerReady = new(false);
	/// <summary>
	/// Starts signaled, so the first full buffer is swapped without waiting; as an auto-reset event
	/// it lets one wait through per Set.
	/// </summary>
	private readonly AutoResetEvent flushingColumnizerDone = new(true);
	private readonly WaitAnyHelper waitFlushingDone;
	private readonly AutoResetEvent flushingTaskFinished = new(false);

	public ParquetTableWriter(
		Func<Columnizer<TTable>> columnizerFactory,
		CancellationToken cancellationToken
	)
	{
		this.cancellationToken = cancellationToken;
		waitFlushingDone = new WaitAnyHelper(cancellationToken, flushingColumnizerDone);
		columnizer = columnizerFactory.Invoke();
		flushingColumnizer = columnizerFactory.Invoke();
		flushingTask = Task.Run(FlushingLoop, cancellationToken);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public override void AddRow(OhcoTimestamp time, object table, int tableSize)
	{
		AddRow(time, (TTable)table, tableSize);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public void AddRow(OhcoTimestamp timestamp, TTable tableRow, int tableSize)
	{
		// Fullness is checked before adding, so a full buffer is swapped only when the next row
		// arrives.
		if (columnizer.IsFull())
		{
			log.Verbose("columnizer full, waiting for flush to finish");

			waitFlushingDone.Wait();

			log.Verbose("flush finished, swap columnizers");
			SwapColumnizers();
		}

		columnizer.AddRow(timestamp, tableRow, tableSize);
	}

	private void SwapColumnizers()
	{
		var tmp = columnizer;
		columnizer = flushingColumnizer;
		flushingColumnizer = tmp;

		flushingColumnizerReady.Set();
	}

	private class WaitAnyHelper
	{
		private readonly WaitHandle[] waits;

		public WaitAnyHelper(CancellationToken token, WaitHandle handle)
		{
			// WaitAny returns the lowest signaled index, so cancellation wins when both are set.
			waits = new[] { token.WaitHandle, handle };
		}

		public bool Wait()
		{
			while (true)
			{
				switch (WaitHandle.WaitAny(waits))
				{
					case 0:
					{
						// cancellation token has been set
						return false;
					}
					case 1:
					{
						// flush done
						return true;
					}
				}
			}
		}
	}
}
