using System.IO;

namespace Selmetra.Fentetra.Lib.Ohco.Tables;

/// <summary>
/// Guards the sample counts read from a payload before they size an allocation. A payload never
/// exceeds the reader's 10,485,600-byte block, and no sample is smaller than 8 bytes.
/// </summary>
public static class SampleCountSanity
{
	public const uint MaxCount = 10485600 / 8;

	public static void Validate(uint count)
	{
		if (count > MaxCount)
			throw new InvalidDataException($"implausible sample count {count}");
	}
}
