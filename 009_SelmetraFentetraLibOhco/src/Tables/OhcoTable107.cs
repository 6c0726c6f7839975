/*
 * Holds one table record of harmonic measurements: an end timestamp, a status word, and voltage,
 * current and power harmonic groups, with its table id fixed by Id.
 */
using System.Runtime.InteropServices;
using Selmetra.Fentetra.Lib.Ohco.Types;
using Selmetra.Fentetra.Lib.Ohco.Types.Groups;

namespace Selmetra.Fentetra.Lib.Ohco.Tables;

/// <summary>
/// Fields sit in declaration order with one-byte packing, so there are no gaps between them.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class OhcoTable107 : DefaultTableSerializer, IOhcoTable
{
    public OhcoTimestamp timestamp_end;
    public uint status_flagging;
    public P4X voltage_thc_50_rms;
    public P4X current_thc_50_rms;
    public P3X power_thc;
    public P4H50X voltage_harm;
    public P4H50X current_harm;
    public P3H50X power_harm;
    public P4H11X voltage_harm_phase_angle;
    public P4H11X current_harm_phase_angle;
    public OhcoTableId Id => OhcoTableId.Session3SecEnergyPqV2;
}
