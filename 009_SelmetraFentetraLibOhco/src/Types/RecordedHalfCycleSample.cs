/*
 * One half-cycle record: three voltage values, three phase currents and a neutral current, all
 * HalfCycleData, packed in that order.
 */
using System.Runtime.InteropServices;

namespace Selmetra.Fentetra.Lib.Ohco.Types;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct RecordedHalfCycleSample
{
	[MarshalAs(UnmanagedType.ByValArray,	SizeConst = 3)]	//	A,B,C voltages
	public HalfCycleData[]			voltage_sample;
	[MarshalAs(UnmanagedType.ByValArray,	SizeConst = 3)]	//	A,B,C currents
	public HalfCycleData[]			current_sample;
	public HalfCycleData			current_sample_IN;		//	"N" current
}
