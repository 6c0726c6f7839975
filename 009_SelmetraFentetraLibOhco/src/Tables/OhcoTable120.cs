/*
 * Maps the energy loss configuration onto a packed 36-byte layout: seven 4-byte values (int, uint
 * and float) at offsets 0 to 27, then four ushort codes from offset 28.
 */
using System.Runtime.InteropServices;

namespace Selmetra.Fentetra.Lib.Ohco.Tables;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class OhcoTable120 : DefaultTableSerializer, IOhcoTable
{
    public OhcoTableId Id => OhcoTableId.EnergyLossConfig;

    public int extrapolation_period_sec;
    public uint fuse_value_amps;
    public uint cable_length;
    public float cable_area;
    public uint cable_impedance_mOhms;
    public uint cable_impedanceN_mOhms;
    public float loss_ratio_limit;
    public ushort line_resistance_method;
    public ushort cable_length_unit;
    public ushort cable_area_unit;
    public ushort cable_material;
}
