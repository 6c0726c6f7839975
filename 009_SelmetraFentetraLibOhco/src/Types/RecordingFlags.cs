/*
 * Combinable recording option bits, with Off meaning none.
 */
using System;

namespace Selmetra.Fentetra.Lib.Ohco.Types;

[Flags]
public enum RecordingFlags : int
{
	Off						=	0,
	Interharm10M			=	1 << 0,
	Harm3S					=	1 << 1,
	Interharm3S				=	1 << 2,
	Msv3S					=	1 << 3,
	SlidingReference		=	1 << 4,
	/// <summary>
	/// Bit 5 is skipped, so MotorData is 64, not 32.
	/// </summary>
	MotorData				=	1 << 6,	//	Reserved: 1 << 5.
	Supraharm10m			=	1 << 7,
	Supraharm3s				=	1 << 8,
}
