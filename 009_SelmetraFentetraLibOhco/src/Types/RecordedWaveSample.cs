using System.Runtime.InteropServices;

namespace Selmetra.Fentetra.Lib.Ohco.Types;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct RecordedWaveSample
{
	/// <summary>
	/// 4 + 6 + 6 + 2 + 2 = 20 bytes; padding keeps the size a multiple of 4.
	/// </summary>
	public uint				time_offset;
	[MarshalAs(UnmanagedType.ByValArray,	SizeConst = 3)]	//	L1, L2, L3 channel.
	public short[]			voltage_sample;
	[MarshalAs(UnmanagedType.ByValArray,	SizeConst = 3)]	//	L1, L2, L3 channel.
	public short[]			current_sample;
	public short			current_sample_in;				//	Neutral current.
	public ushort			padding;
}
