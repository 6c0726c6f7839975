/*
 * Combinable bit flags for table body faults; None means zero flags.
 */
using System;

namespace Selmetra.Fentetra.Lib.Ohco.Tables;

[Flags]
public enum OhcoTableBodyError
{
	None			= 0,
	NotEnoughData	= 1 << 0,
	TooMuchData		= 1 << 1,
	DecodeError		= 1 << 2,
}
