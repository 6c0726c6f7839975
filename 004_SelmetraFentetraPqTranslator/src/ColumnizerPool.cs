/*
 * Pools columnizers per table id in two lists, available and used. One lock guards both lists, so
 * threads can share the pool. Get moves a matching available instance to used, or creates one by
 * reflection. Release clears an instance and moves it back to available. Remove and RemoveAll
 * discard instances outright. Verbose logs list the ids in both lists and their estimated memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Selmetra.Fentetra.Lib.Ohco.Tables;
using Selmetra.Fentetra.Lib.Units;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream;
using Serilog;

namespace Selmetra.Fentetra.PqTranslator;

public class ColumnizerPool
{
    private readonly ILogger log = Log.ForContext<ColumnizerPool>();
    private readonly List<IColumnizer> available = new();
    private readonly List<IColumnizer> used = new();
    private readonly object sync = new();

    public IColumnizer Get(int tableId)
    {
        lock (sync)
        {
            // Several instances can exist for one id, because Get creates a new one whenever none
            // is available. Only the first match is taken.
            var c = available.FirstOrDefault(c => c.TableId == tableId);
            bool reused;
            if (c != null)
            {
                //available in the pool, return existing instance
                available.Remove(c);
                reused = true;
            }
            else
            {
                //not available, create new instance
                c = CreateColumnizer(tableId);
                reused = false;
            }
            used.Add(c);
            if (log.IsEnabled(Serilog.Events.LogEventLevel.Verbose))
            {
                log.Verbose($"{tableId} {(reused ? "reused" : "created")}, {GetDebugContentLocked()}");
            }
            return c;
        }
    }

    static IColumnizer CreateColumnizer(int tableId)
    {
        // The class name is built from the id: table 12 maps to OhcoColumnizers.Columnizer12 in
        // the ParquetStream assembly. An id without such a class makes Type.GetType return null,
        // and the code throws ArgumentException.
        var type = $"Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers.Columnizer{tableId}";
        return (IColumnizer) Activator.CreateInstance(Type.GetType(type + ", Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream") ?? throw new ArgumentException(type + " not found"));
    }

    public void Release(IColumnizer columnizer)
    {
        lock (sync)
        {
            // Cleared before returning to the pool, so the next Get for this table starts empty.
            columnizer.Clear();
            // If the instance is no longer in used, for example after Remove or RemoveAll, it is
            // still added to available.
            used.Remove(columnizer);
            available.Add(columnizer);
            if (log.IsEnabled(Serilog.Events.LogEventLevel.Verbose))
            {
                log.Verbose($"{columnizer.TableId} released, {GetDebugContentLocked()}");
            }
        }
    }

    public void Remove(int tableId)
    {
        lock (sync)
        {
            var removed = 0;
            // Drops every instance with the id from both lists, including instances handed out and
            // not yet released. One used and two available with id 12 log as "3x12 removed".
            removed += used.RemoveAll(c => c.TableId == tableId);
            removed += available.RemoveAll(c => c.TableId == tableId);

            if (removed > 0 && log.IsEnabled(Serilog.Events.LogEventLevel.Verbose))
            {
                log.Verbose($"{removed}x{tableId} removed, {GetDebugContentLocked()}");
            }
        }
    }

    public void RemoveAll()
    {
        lock (sync)
        {
            used.Clear();
            available.Clear();
        }
    }

    /// <summary>
    /// Reads both lists without locking, so callers must already hold sync.
    /// </summary>
    private string GetDebugContentLocked()
    {
        var sum = used.Sum(c => c.GuessAllocatedMemory()) + available.Sum(c => c.GuessAllocatedMemory());
        return $"used:{string.Join(",", used.Select(c => c.TableId))}"
               + $" available:{string.Join(",", available.Select(c => c.TableId))}"
               + $" size:{BinaryNumber.FromValue(sum).Beautify()}B";
    }
}
