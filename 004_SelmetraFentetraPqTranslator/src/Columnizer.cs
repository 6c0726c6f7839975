using System.Threading.Tasks;
using Selmetra.Fentetra.Lib.Ohco;
using Selmetra.Fentetra.Lib.Ohco.Tables;
using Selmetra.Fentetra.Lib.Units;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream;
using Serilog;

namespace Selmetra.Fentetra.PqTranslator;

/// <summary>
/// Groups consecutive rows of the same table into chunks and hands each chunk to the parquetizer
/// once the table changes or the chunk is full.
/// </summary>
internal class Columnizer
{
    private readonly ParquetizerScheduler parquetizer;
    private readonly ColumnizerPool columnizerPool;
    private readonly ILogger log = Log.ForContext<Columnizer>();
    private IColumnizer active;

    public Columnizer(ParquetizerScheduler parquetizer, ColumnizerPool columnizerPool)
    {
        this.parquetizer = parquetizer;
        this.columnizerPool = columnizerPool;
    }

    public void Flush()
    {
        if (active == null)
        {
            return;
        }
        log.Debug($"columnizer {active.TableId} flushed for parquetization");
        
        // The scheduler hands back the columnizer it was still working on, so one call alone can
        // leave the last chunk unfinished.
        ScheduleActiveAsync(null).Wait();

        //this second schedule will schedule the result of the 1st schedule
        ScheduleActiveAsync(null).Wait();

        // Every pooled instance is dropped after flushing, so the next row creates fresh
        // columnizers.
        columnizerPool.RemoveAll();
    }

    private async Task ScheduleActiveAsync(int? currentTable)
    {
        if (active != null)
        {
            log.Debug($"columnizer {active.TableId} scheduled for parquetization" +
                $" rows {active.RowCount} size {BinaryNumber.FromValue(active.Size).Beautify()}B" +
                $" full {active.IsFull()}");
        }

        //schedule active and receive parquetizing columnizer
        IColumnizer pc = await parquetizer.ScheduleAsync(active);

        if (pc != null)
        {
            //current table is still valid, release columnizer to pool
            //that's typical case when compression is done fast enough
            if (pc.TableId == currentTable)
            {
                columnizerPool.Release(pc);
            }
            //current table has changed, remove columnizer from pool
            //that's case when it takes time to parquetize since
            //then we need to new pool entry for new added row
            else
            {
                columnizerPool.Remove(pc.TableId);
            }
        }

        // Cleared even when pc is null, so the next AddRowAsync always takes a columnizer from the
        // pool.
        active = null;
    }

    public async Task AddRowAsync(OhcoTableHeader header, IOhcoTable table)
    {
        // The table id is narrowed to ushort, so ids above 65535 wrap.
        ushort tableId = (ushort)header.TableId;
        if (active != null)
        {
            if (active.TableId != tableId || active.IsFull())
            {
                //table id changed or chunk full, schedule active one
                //and create a new one
                await ScheduleActiveAsync(tableId);
            }
        }
            
        if (active == null)
        {
            //no active columnizer, get another one from pool
            active = columnizerPool.Get(tableId);
        }

        active.AddRow(header.Timestamp, table, (int) header.Length);
    }
}
