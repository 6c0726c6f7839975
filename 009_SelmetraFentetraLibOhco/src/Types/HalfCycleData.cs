using System.Runtime.InteropServices;

namespace Selmetra.Fentetra.Lib.Ohco.Types;

/// <summary>
/// One half-cycle value and its time offset, 8 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct HalfCycleData
{
	public uint		time_offset;
	public float	value;
}
