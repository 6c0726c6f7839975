/*
 * Event record, V2: the table 73 fields in the same order, so their offsets match V1, then start
 * and end timestamps for wave, rms and msv. These are six 8-byte values, 48 bytes more.
 */
using System.Runtime.InteropServices;
using Selmetra.Fentetra.Lib.Ohco.Types;

namespace Selmetra.Fentetra.Lib.Ohco.Tables;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class OhcoTable91 : DefaultTableSerializer, IOhcoTable
{
    public OhcoTableId Id => OhcoTableId.EventRecordPqV2;

    public OhcoTimestamp timestamp_end;
    public uint id;
    public JohcoEventType type;
    public JohcoEventPhase phase;
    public float value;
    public float depth;
    public uint severity;
    public OhcoTimestamp timestamp_wave_start;
    public OhcoTimestamp timestamp_wave_end;
    public OhcoTimestamp timestamp_rms_start;
    public OhcoTimestamp timestamp_rms_end;
    public OhcoTimestamp timestamp_msv_start;
    public OhcoTimestamp timestamp_msv_end;
}
