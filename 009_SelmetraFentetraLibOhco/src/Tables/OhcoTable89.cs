/*
 * Ten-second frequency row, 16 bytes packed: the end timestamp, a status_flagging word, then one
 * float frequency. Kind() counts 89 as Big.
 */
using System.Runtime.InteropServices;
using Selmetra.Fentetra.Lib.Ohco.Types;

namespace Selmetra.Fentetra.Lib.Ohco.Tables;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class OhcoTable89 : DefaultTableSerializer, IOhcoTable
{
    public OhcoTableId Id => OhcoTableId.Session10SecEnergyPq;

    public OhcoTimestamp timestamp_end;
    public uint status_flagging;
    public float frequency;
}
