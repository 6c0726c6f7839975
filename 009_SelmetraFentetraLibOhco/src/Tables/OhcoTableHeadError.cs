/*
 * Table header faults as single-bit flags that combine; None is zero.
 */
using System;

namespace Selmetra.Fentetra.Lib.Ohco.Tables;

[Flags]
public enum OhcoTableHeadError
{
	None				= 0,
	ZeroLength			= 1 << 0,
	ZeroId				= 1 << 1,
	InvalidId			= 1 << 2,
	BadLength			= 1 << 3,
	InvalidTimestamp	= 1 << 4,
}
