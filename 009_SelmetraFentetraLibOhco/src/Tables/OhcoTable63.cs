/*
 * Maps the first energy settings table onto a packed, sequential layout. Fields are read in
 * declaration order with no gaps, so the order, types and array sizes here are the wire format,
 * 792 bytes in all. The factory builds it through its parameterless constructor, finding it by the
 * name OhcoTable plus the id number, and Kind() counts 63 among the Small tables. Nothing is
 * decoded here: the text and probe arrays stay raw bytes.
 */
using System.Runtime.InteropServices;
using Selmetra.Fentetra.Lib.Ohco.Types;

namespace Selmetra.Fentetra.Lib.Ohco.Tables;

/// <summary>
/// Text fields are fixed UTF-16 (Encoding.Unicode) character arrays ended by a NUL, like the
/// instrument's other strings; probe models are 32 bytes as in the probe info structs.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class OhcoTable63 : DefaultTableSerializer, IOhcoTable
{
    /// <summary>
    /// A property, not a field, so it takes no bytes in the layout.
    /// </summary>
    public OhcoTableId Id => OhcoTableId.EnergySettings;

    public ushort power_type;
    public ushort live_period;
    public uint trend_period;
    public uint demand_period;
    public ushort v_input_a;
    public ushort v_input_b;
    public ushort v_input_c;
    public ushort i_input_a;
    public ushort i_input_b;
    public ushort i_input_c;
    public float nom_voltage;
    public float nom_freq;
    public float v_scale_a;
    public float v_scale_b;
    public float v_scale_c;
    public float i_scale_a;
    public float i_scale_b;
    public float i_scale_c;
    public float aux_scaling_k0;
    public float aux_scaling_d0;
    public float aux_scaling_k1;
    public float aux_scaling_d1;
    public ushort ct_info_type0;
    public ushort ct_info_type1;
    public ushort ct_info_type2;
    public ushort ct_info_range0;
    public ushort ct_info_range1;
    public ushort ct_info_range2;
    public ushort ct_polarity0;
    public ushort ct_polarity1;
    public ushort ct_polarity2;
    /// <summary>
    /// Brings the nine CT words to 20 bytes, so the probe block starts at offset 92; dropping it
    /// would shift every later field by 2.
    /// </summary>
    public ushort reserved;
    /// <summary>
    /// Each probe block is 32 + 4 + 2 + 2 + 4 = 44 bytes, so the three blocks take 132.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
    public byte[] probe1_model;
    public uint probe1_serial;
    public ushort probe1_type;
    public ushort probe1_status;
    public float probe1_range;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
    public byte[] probe2_model;
    public uint probe2_serial;
    public ushort probe2_type;
    public ushort probe2_status;
    public float probe2_range;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
    public byte[] probe3_model;
    public uint probe3_serial;
    public ushort probe3_type;
    public ushort probe3_status;
    public float probe3_range;
    public float energy_cost;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
    public byte[] aux1_unit;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
    public byte[] aux2_unit;
    public OhcoTimestamp start_time;
    public OhcoTimestamp end_time;
    /// <summary>
    /// 256 bytes hold 128 UTF-16 units, so 127 characters plus the NUL; the 128-byte fields hold
    /// 63.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
    public byte[] description;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
    public byte[] campaign_name;
    public ushort sync_to_demand;
    public ushort study_type;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
    public byte[] time_zone;
}
