using Selmetra.Fentetra.Lib.Marshalling;

namespace Selmetra.Fentetra.Lib.Ohco.Types;

/// <summary>
/// V2 has a neutral voltage, too: time offset, then four voltage and four current values (a, b,
/// c, n), 4 + 8 + 8 = 20 bytes.
/// </summary>
public class RecordedWaveSampleV2
{
	public uint		time_offset;
	public short[]	voltage_sample;
	public short[]	current_sample;

	public void Set(Marshaller marshal)
	{
		time_offset = marshal.ReadUInt32();
		voltage_sample = marshal.ReadArray<short>(4);
		current_sample = marshal.ReadArray<short>(4);
	}
}
