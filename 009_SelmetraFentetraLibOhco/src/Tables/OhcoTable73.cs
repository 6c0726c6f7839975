/*
 * Event record, V1, packed in declaration order: after the end timestamp come the event id, type,
 * phase, value, depth and severity. Table 91 extends this layout.
 */
using System.Runtime.InteropServices;
using Selmetra.Fentetra.Lib.Ohco.Types;

namespace Selmetra.Fentetra.Lib.Ohco.Tables;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class OhcoTable73 : DefaultTableSerializer, IOhcoTable
{
    public OhcoTableId Id => OhcoTableId.EventRecordPqV1;

    public OhcoTimestamp timestamp_end;
    public uint id;
    public JohcoEventType type;
    public JohcoEventPhase phase;
    public float value;
    public float depth;
    public uint severity;
}
