using System.IO;

namespace Selmetra.Fentetra.Lib.Ohco.Tables;

/// <summary>
/// Guards the sample counts read from a payload before they size an allocation. No payload can
/// hold more samples than it has bytes, and a payload never exceeds the reader's 10 MB block.
/// </summary>
public static class SampleCountSanity
{
	public const uint MaxCount = 10485600;

	public static void Validate(uint count)
	{
		if (count > MaxCount)
			throw new InvalidDataException($"implausible sample count {count}");
	}
}
