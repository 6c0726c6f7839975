/*
 * Same 92-byte packed layout as table 65, field for field, under its own id; only the voltage
 * names differ. Kind() counts 71 as Big.
 */
using System.Runtime.InteropServices;
using Selmetra.Fentetra.Lib.Ohco.Types;

namespace Selmetra.Fentetra.Lib.Ohco.Tables;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class OhcoTable71 : DefaultTableSerializer, IOhcoTable
{
    public OhcoTableId Id => OhcoTableId.DemandEnergyPq;

    public OhcoTimestamp timestamp_end;
    public uint demand_period;
    public float voltage_rms_a;
    public float voltage_rms_b;
    public float voltage_rms_c;
    public float current_rms_a;
    public float current_rms_b;
    public float current_rms_c;
    public float energy_active_a;
    public float energy_active_b;
    public float energy_active_c;
    public float energy_active_total;
    public float energy_apparent_a;
    public float energy_apparent_b;
    public float energy_apparent_c;
    public float energy_apparent_total;
    public float energy_nonactive_a;
    public float energy_nonactive_b;
    public float energy_nonactive_c;
    public float energy_nonactive_total;
    /// <summary>
    /// The last two floats are totals with no per-phase split; the 20 floats follow the 12 bytes of
    /// timestamp and period.
    /// </summary>
    public float energy_consumed_total;
    public float energy_supplied_total;
}
