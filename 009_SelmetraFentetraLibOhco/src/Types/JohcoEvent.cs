/*
 * Event phase and event type codes; phases take one bit each, and negative type codes sit apart
 * from the event kinds numbered from zero.
 */
namespace Selmetra.Fentetra.Lib.Ohco.Types;

public enum JohcoEventPhase : ushort
{
	PhaseNotSpecified	= 0x0000,
    PhaseA				= 0x0001,
    PhaseB				= 0x0002,
    PhaseC				= 0x0004,
    /// <summary>
    /// PhaseAbc is its own bit, 8, not the OR of A, B and C, which is 7.
    /// </summary>
    PhaseAbc			= 0x0008,
};

public enum JohcoEventType : short
{
	PowerFailure		= -4,
	FreqUnlock			= -3,
    EventsDropped		= -2,
	None				= -1,
	Dip					= 0,
	Swell				= 1,
	Interruption		= 2,
	Inrush				= 3,
	Rvc					= 4,
	Signaling			= 5,
	WaveShape			= 6,
	RvcCanceled			= 7,
	Transient			= 8,
};
