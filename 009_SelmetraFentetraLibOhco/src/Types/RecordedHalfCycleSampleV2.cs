using Selmetra.Fentetra.Lib.Marshalling;

namespace Selmetra.Fentetra.Lib.Ohco.Types;

/// <summary>
/// V2 carries four phases (a, b, c, n) of voltage, then four of current: 2 x 4 x 8 = 64 bytes.
/// </summary>
public class RecordedHalfCycleSampleV2
{
	public HalfCycleData[]	voltage_sample;
	public HalfCycleData[]	current_sample;

	public void Set(Marshaller marshal)
	{
		voltage_sample = marshal.ReadArray<HalfCycleData>(4);
		current_sample = marshal.ReadArray<HalfCycleData>(4);
	}
}
