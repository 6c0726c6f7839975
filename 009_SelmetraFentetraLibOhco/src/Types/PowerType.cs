/*
 * Wiring configuration codes, 16-bit, numbered from zero in declared order.
 */
namespace Selmetra.Fentetra.Lib.Ohco.Types;

public enum PowerType : ushort
{
	SinglePhase,
	Wye,
	Delta,
	SplitSinglePhase,
	SinglePhaseIt,
	WyeIt,
	HighLegDelta,
	OpenDelta,
	CornerGrounded,
	TwoElement,
	TwoHalfElement,
	WyeBalanced,
	DeltaBalanced
}
