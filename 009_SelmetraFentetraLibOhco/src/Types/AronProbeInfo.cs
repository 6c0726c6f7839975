using System.Runtime.InteropServices;

namespace Selmetra.Fentetra.Lib.Ohco.Types;

/// <summary>
/// Trio appendix table 10.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct AronProbeInfo
{
	/// <summary>
	/// 32 + 4 + 2 + 2 + 4 = 44 bytes when packed.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValArray,	SizeConst = 32)]
	public byte[]	model;
	public uint		serial;
	public ushort	type;
	public ushort	status;
	/// <remarks>
	/// Data type is determined by probe.type.
	/// uint Range = 4 bytes.
	/// float Range = 4 bytes.
	/// </remarks>
	public float	range;
}
