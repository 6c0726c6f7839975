using System;
using System.Runtime.InteropServices;
using Selmetra.Fentetra.Lib.Ohco.Types;

namespace Selmetra.Fentetra.Lib.Ohco.Tables;

/// <summary>
/// The 16-byte header in front of every table: id, a reserved word, the table length including
/// this header, and the time the table was recorded. A class, so the reader can fill one instance
/// in place.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class OhcoTableHeader
{
	public static readonly int SizeOf = Marshal.SizeOf<OhcoTableHeader>();

	public OhcoTableId		TableId;
	public ushort			Reserved;
	public uint				Length;
	public OhcoTimestamp	Timestamp;

	/// <summary>
	/// The bytes that follow the header.
	/// </summary>
	public int PayloadLength => (int)Length - SizeOf;

	public bool IsValid(out OhcoTableHeadError errors)
	{
		errors = OhcoTableHeadError.None;
		if (Length == 0)
			errors |= OhcoTableHeadError.ZeroLength;
		if (TableId == 0)
			errors |= OhcoTableHeadError.ZeroId;
		else if (!Enum.IsDefined(TableId))
			errors |= OhcoTableHeadError.InvalidId;
		if (Length != 0 && (Length < SizeOf || Length > int.MaxValue))
			errors |= OhcoTableHeadError.BadLength;
		if (Timestamp.AsFileTime < 0 || Timestamp.AsFileTime > DateTime.MaxValue.ToFileTimeUtc())
			errors |= OhcoTableHeadError.InvalidTimestamp;
		return errors == OhcoTableHeadError.None;
	}
}
