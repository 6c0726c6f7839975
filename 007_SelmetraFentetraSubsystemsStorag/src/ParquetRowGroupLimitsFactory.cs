/*
 * Holds two row-group limit presets, Bigs and Recordings. Each is a MaxRows and MaxSize pair,
 * fixed at construction from arguments that default to the constants here.
 */
namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream;

public class ParquetRowGroupLimitsFactory
{
    public const int BigsMaxRowsDefault = 1048576;
    public const int BigsMaxSizeDefault = 536870912;

    /// <summary>
    /// Recordings groups default to 128 rows, against 2^20 for Bigs.
    /// </summary>
    public const int RecordingsMaxRowsDefault =
        128;
    public const int RecordingsMaxSizeDefault = 1048576;
    public readonly ParquetRowGroupLimits.Limits Bigs;
    public readonly ParquetRowGroupLimits.Limits Recordings;

    public ParquetRowGroupLimitsFactory(int bigsMaxRows = BigsMaxRowsDefault, int bigsMaxSize = BigsMaxSizeDefault, int recordingsMaxRows = RecordingsMaxRowsDefault,
        int recordingsMaxSize = RecordingsMaxSizeDefault)
    {
        Bigs = new ParquetRowGroupLimits.Limits { MaxRows = bigsMaxRows, MaxSize = bigsMaxSize };
        Recordings = new ParquetRowGroupLimits.Limits { MaxRows = recordingsMaxRows, MaxSize = recordingsMaxSize };
    }
}
