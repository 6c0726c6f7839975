using System;
using System.Runtime.InteropServices;

namespace Selmetra.Fentetra.Lib.Ohco.Types;

/// <summary>
/// A point in time as stored in Ohco records: an 8-byte little-endian FILETIME (100 ns ticks
/// since 1601-01-01) in UTC. The default value stands for default(DateTime) both ways.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct OhcoTimestamp : IEquatable<OhcoTimestamp>
{
	private long fileTime;

	public OhcoTimestamp(long fileTime)
	{
		this.fileTime = fileTime;
	}

	public long AsFileTime => fileTime;

	/// <summary>
	/// Always DateTimeKind.Utc; a zero file time gives default(DateTime).
	/// </summary>
	public DateTime AsDateTime => fileTime == 0 ? default : DateTime.FromFileTimeUtc(fileTime);

	public long ToFileTime() => AsFileTime;

	public DateTime ToDateTime() => AsDateTime;

	public static OhcoTimestamp FromFileTime(long fileTime) => new(fileTime);

	/// <summary>
	/// default(DateTime) gives a zero file time; a local time is converted to UTC first.
	/// </summary>
	public static OhcoTimestamp FromDateTime(DateTime time) =>
		time == default ? default : new OhcoTimestamp(time.ToFileTimeUtc());

	public bool Equals(OhcoTimestamp other) => fileTime == other.fileTime;

	public override bool Equals(object obj) => obj is OhcoTimestamp other && Equals(other);

	public override int GetHashCode() => fileTime.GetHashCode();

	public static bool operator ==(OhcoTimestamp a, OhcoTimestamp b) => a.Equals(b);

	public static bool operator !=(OhcoTimestamp a, OhcoTimestamp b) => !a.Equals(b);

	public override string ToString() => AsDateTime.ToString("o");
}
