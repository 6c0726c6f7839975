using System;
using System.Runtime.InteropServices;

namespace Selmetra.Fentetra.Lib.Ohco.Types;

/// <summary>
/// Joule appendix table 13. Total 44 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct JouleProbeInfo
{
	/// <summary>
	/// 32 + 4 + 2 + 2 + 4 = 44 bytes, matching the summary.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValArray,	SizeConst = 32)]
	public byte[]	model;
	public uint		serial;
	public ushort	type;
	public ushort	status;
	/// <remarks>
	/// Uint Range or float Range determined by .type.
	/// </remarks>
	public float	range;
}
