/*
 * Time synchronisation source codes, int-based, numbered from zero in order.
 */
namespace Selmetra.Fentetra.Lib.Ohco.Types;
    
public enum TimeSync
{
	Internal,
	SingleShot,
	Ntp,
	Gps,
	Pulse1Sec,
	Pulse1Min
}
