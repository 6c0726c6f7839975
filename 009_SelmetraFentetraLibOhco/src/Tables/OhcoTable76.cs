/*
 * Energy settings, PQ V1: the table 63 layout grown by a PQ period, a fourth current input, CT set
 * and probe, a neutral scale, a currency symbol and a session uuid. Packed and read in declaration
 * order, it comes to 944 bytes, so any reorder, type change or SizeConst edit moves every field
 * after it. Kind() counts 76 as Small; unlike table 85, it decodes no text.
 */
using System.Runtime.InteropServices;
using Selmetra.Fentetra.Lib.Ohco.Types;

namespace Selmetra.Fentetra.Lib.Ohco.Tables;

/// <summary>
/// Text fields are fixed UTF-16 (Encoding.Unicode) character arrays ended by a NUL, like the
/// instrument's other strings; probe models are 32 bytes as in the probe info structs.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class OhcoTable76 : DefaultTableSerializer, IOhcoTable
{
    public OhcoTableId Id => OhcoTableId.EnergySettingsPqV1;

    public ushort power_type;
    public ushort live_period;
    public uint trend_period;
    public uint demand_period;
    public uint pq_period;
    public ushort v_input_a;
    public ushort v_input_b;
    public ushort v_input_c;
    /// <summary>
    /// The reserved word sits after the three voltage inputs here, not after the CT words as in
    /// table 63, which puts the current inputs at offset 24.
    /// </summary>
    public ushort reserved;
    public ushort i_input_a;
    public ushort i_input_b;
    public ushort i_input_c;
    public ushort i_input_d;
    public float nom_voltage;
    public float nom_freq;
    public float v_scale_a;
    public float v_scale_b;
    public float v_scale_c;
    public float i_scale_a;
    public float i_scale_b;
    public float i_scale_c;
    /// <summary>
    /// Neutral current scale; the 13 floats from nom_voltage to aux_scaling_d_1 take 52 bytes, so
    /// the CT words start at offset 84.
    /// </summary>
    public float i_scale_n;
    public float aux_scaling_k_0;
    public float aux_scaling_d_0;
    public float aux_scaling_k_1;
    public float aux_scaling_d_1;
    public ushort ct_info_type_a;
    public ushort ct_info_type_b;
    public ushort ct_info_type_c;
    public ushort ct_info_type_d;
    public ushort ct_info_range_a;
    public ushort ct_info_range_b;
    public ushort ct_info_range_c;
    public ushort ct_info_range_d;
    /// <summary>
    /// Twelve CT words, a to d for type, range and polarity, take 24 bytes; no reserved word
    /// follows, so the probes start at 108.
    /// </summary>
    public ushort ct_polarity_a;
    public ushort ct_polarity_b;
    public ushort ct_polarity_c;
    public ushort ct_polarity_d;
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
    /// <summary>
    /// Fourth 44-byte probe block; the four blocks span offsets 108 to 283.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
    public byte[] probe4_model;
    public uint probe4_serial;
    public ushort probe4_type;
    public ushort probe4_status;
    public float probe4_range;
    public float energy_cost;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
    public byte[] aux1_unit;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
    public byte[] aux2_unit;
    public OhcoTimestamp start_time;
    public OhcoTimestamp end_time;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
    public byte[] description;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
    public byte[] campaign_name;
    public ushort sync_to_demand;
    public ushort study_type;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
    public byte[] time_zone;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
    public byte[] currency_symbol;
    /// <summary>
    /// 74 bytes are 37 UTF-16 units: a 36-character uuid text and its NUL.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 74)]
    public byte[] session_uuid;
    /// <summary>
    /// Two trailing bytes take the size from 942 to 944, a multiple of 4 and 8.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
    public byte[] padding;
}
