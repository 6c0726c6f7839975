/*
 * Three-second signalling voltage row, 36 bytes packed in declaration order: the end timestamp, a
 * status_flagging word, then per-phase values for f1 and then for f2. Kind() counts 82 as Big.
 */
using System.Runtime.InteropServices;
using Selmetra.Fentetra.Lib.Ohco.Types;

namespace Selmetra.Fentetra.Lib.Ohco.Tables;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class OhcoTable82 : DefaultTableSerializer, IOhcoTable
{
    public OhcoTableId Id => OhcoTableId.Session3SecSignalingVoltageEnergyPq;

    public OhcoTimestamp timestamp_end;
    public uint status_flagging;
    public float voltage_signal_f1_a;
    public float voltage_signal_f1_b;
    public float voltage_signal_f1_c;
    public float voltage_signal_f2_a;
    public float voltage_signal_f2_b;
    public float voltage_signal_f2_c;
}
