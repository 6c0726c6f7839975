/*
 * Two packed sample layouts, each a time offset and status flags followed by per-phase float
 * readings labelled f1 and f2.
 */
using System.Runtime.InteropServices;

namespace Selmetra.Fentetra.Lib.Ohco.Types;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct RecordedSignalSample
{
	/// <summary>
	/// V1 totals 32 bytes: two uint fields plus two 3-float arrays.
	/// </summary>
	public uint				time_offset;
	public uint				flagging_status;
	[MarshalAs(UnmanagedType.ByValArray,	SizeConst = 3)]
	public float[]			voltage_signal_f1;
	[MarshalAs(UnmanagedType.ByValArray,	SizeConst = 3)]
	public float[]			voltage_signal_f2;
}

/// <summary>
/// V2 has current recordings, too.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct RecordedSignalSampleV2
{
	public uint				time_offset;
	public uint				flagging_status;
	[MarshalAs(UnmanagedType.ByValArray,	SizeConst = 3)]	//	A,B,C.
	public float[]			voltage_signal_f1;
	[MarshalAs(UnmanagedType.ByValArray,	SizeConst = 3)]	//	A,B,C.
	public float[]			voltage_signal_f2;
	/// <summary>
	/// The current arrays follow the voltage arrays, so V2 spans 56 bytes and its first 32 match
	/// V1.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValArray,	SizeConst = 3)]	//	A,B,C.
	public float[]			current_signal_f1;
	[MarshalAs(UnmanagedType.ByValArray,	SizeConst = 3)]	//	A,B,C.
	public float[]			current_signal_f2;
}
