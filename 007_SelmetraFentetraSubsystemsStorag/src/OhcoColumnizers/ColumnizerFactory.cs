/*
 * Maps a table id to a new columnizer of the matching type. Each columnizer receives one of the
 * two row-group limit presets from the ParquetRowGroupLimitsFactory passed in. Every call builds a
 * fresh instance, and ids must match a case exactly, with no range or fallback.
 */
using System;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers;

public class ColumnizerFactory
{
    /// <summary>
    /// Every columnizer this factory creates reads its Bigs or Recordings preset from here, so all
    /// of them share the presets set when that factory was built.
    /// </summary>
    private readonly ParquetRowGroupLimitsFactory limits;

    public ColumnizerFactory(ParquetRowGroupLimitsFactory limits)
    {
        this.limits = limits;
    }

    /// <summary>
    /// For example, Create(16) gives a Columnizer16 with limits.Bigs, Create(73) gives a
    /// Columnizer73 with limits.Recordings, and Create(46) throws.
    /// </summary>
    public IColumnizer Create(int tableId)
    {
        switch (tableId)
        {
            // Tables 73, 74, 75, 87, 91, 104, 105, 108, 111, 112 and 120 use the small Recordings
            // limits; every other listed table uses Bigs.
            case 16:
                return new Columnizer16(limits.Bigs);
            case 37:
                return new Columnizer37(limits.Bigs);
            case 38:
                return new Columnizer38(limits.Bigs);
            case 39:
                return new Columnizer39(limits.Bigs);
            case 40:
                return new Columnizer40(limits.Bigs);
            case 41:
                return new Columnizer41(limits.Bigs);
            case 42:
                return new Columnizer42(limits.Bigs);
            case 43:
                return new Columnizer43(limits.Bigs);
            case 44:
                return new Columnizer44(limits.Bigs);
            case 45:
                return new Columnizer45(limits.Bigs);
            case 47:
                return new Columnizer47(limits.Bigs);
            case 49:
                return new Columnizer49(limits.Bigs);
            case 63:
                return new Columnizer63(limits.Bigs);
            case 64:
                return new Columnizer64(limits.Bigs);
            case 65:
                return new Columnizer65(limits.Bigs);
            case 69:
                return new Columnizer69(limits.Bigs);
            case 70:
                return new Columnizer70(limits.Bigs);
            case 71:
                return new Columnizer71(limits.Bigs);
            case 72:
                return new Columnizer72(limits.Bigs);
            // With the factory defaults, this preset allows 128 rows and a size of 1048576,
            // against 1048576 rows and 536870912 for Bigs.
            case 73:
                return new Columnizer73(limits.Recordings);
            case 74:
                return new Columnizer74(limits.Recordings);
            case 75:
                return new Columnizer75(limits.Recordings);
            case 76:
                return new Columnizer76(limits.Bigs);
            case 77:
                return new Columnizer77(limits.Bigs);
            case 78:
                return new Columnizer78(limits.Bigs);
            case 79:
                return new Columnizer79(limits.Bigs);
            case 80:
                return new Columnizer80(limits.Bigs);
            case 81:
                return new Columnizer81(limits.Bigs);
            case 82:
                return new Columnizer82(limits.Bigs);
            case 83:
                return new Columnizer83(limits.Bigs);
            case 84:
                return new Columnizer84(limits.Bigs);
            case 85:
                return new Columnizer85(limits.Bigs);
            case 86:
                return new Columnizer86(limits.Bigs);
            case 87:
                return new Columnizer87(limits.Recordings);
            case 88:
                return new Columnizer88(limits.Bigs);
            case 89:
                return new Columnizer89(limits.Bigs);
            case 91:
                return new Columnizer91(limits.Recordings);
            case 92:
                return new Columnizer92(limits.Bigs);
            case 98:
                return new Columnizer98(limits.Bigs);
            case 99:
                return new Columnizer99(limits.Bigs);
            case 100:
                return new Columnizer100(limits.Bigs);
            case 101:
                return new Columnizer101(limits.Bigs);
            case 102:
                return new Columnizer102(limits.Bigs);
            case 104:
                return new Columnizer104(limits.Recordings);
            case 105:
                return new Columnizer105(limits.Recordings);
            case 106:
                return new Columnizer106(limits.Bigs);
            case 107:
                return new Columnizer107(limits.Bigs);
            case 108:
                return new Columnizer108(limits.Recordings);
            case 109:
                return new Columnizer109(limits.Bigs);
            case 110:
                return new Columnizer110(limits.Bigs);
            case 111:
                return new Columnizer111(limits.Recordings);
            case 112:
                return new Columnizer112(limits.Recordings);
            case 113:
                return new Columnizer113(limits.Bigs);
            case 114:
                return new Columnizer114(limits.Bigs);
            case 115:
                return new Columnizer115(limits.Bigs);
            case 116:
                return new Columnizer116(limits.Bigs);
            case 117:
                return new Columnizer117(limits.Bigs);
            case 119:
                return new Columnizer119(limits.Bigs);
            case 120:
                return new Columnizer120(limits.Recordings);
            case 122:
                return new Columnizer122(limits.Bigs);
            // Catches every id not listed: below 16, 17 to 36, 46, 48, 50 to 62, 66 to 68, 90, 93
            // to 97, 103, 118, 121 and above 122.
            default:
                throw new ArgumentOutOfRangeException(nameof(tableId), $"invalid tableId {tableId}");
        }
    }
}
