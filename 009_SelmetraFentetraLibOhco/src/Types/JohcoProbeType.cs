namespace Selmetra.Fentetra.Lib.Ohco.Types;

/// <summary>
/// None and Auto are negative, so zero means Clamp.
/// </summary>
public enum JohcoProbeType
{
	None		= -2,
	Auto		= -1,
	Clamp		= 0,	//	I200S, I430, 80i-1050, 80i-VA, i410, i430-Flex, i4000
	Flezi		= 1,	//	  iFLEX261, iFLEX263
}
