/*
 * Represents an instant with picosecond resolution as a DateTime plus an offset in the range 0 to
 * 999,999 ps, so whole microseconds live in the DateTime. Equality, hashing and ordering compare
 * the DateTime first and the offset second, which works because construction normalizes both
 * parts.
 */
namespace Selmetra.Fentetra.Lib.Platform;

public class DateTimePico : IEquatable<DateTimePico>
{
    public readonly DateTime DateTime;
    public readonly long PicoOffset;

    const long PicosPerMicro = 1000000;
    const long PicosPerMilli = 1000000 * 1000;

    /// <summary>
    /// dateTime must have Kind Utc, because AddMicroseconds throws otherwise, even when the offset
    /// is zero.
    /// </summary>
    public DateTimePico(DateTime dateTime, long picoOffset = 0)
    {
        // Example: 2,500,000 ps moves the DateTime on by 2 µs and leaves 500,000 ps. A negative
        // offset borrows one more microsecond, so the remainder is never negative.
        var microOffset = picoOffset / PicosPerMicro;
        if (picoOffset % PicosPerMicro < 0) microOffset--;
        DateTime = dateTime.AddMicroseconds((int)microOffset);
        PicoOffset = picoOffset - (microOffset * PicosPerMicro);
    }

    public DateTimePico AddPico(long pico) => new DateTimePico(DateTime, PicoOffset + pico);

    public override string ToString()
    {
        // Each tick is 100,000 ps. Example: Ticks % 10 = 3 and PicoOffset 800,000 give 1,100,000,
        // so d drops the 3 ticks and adds 10, one microsecond; with 5 ms and 21 µs the fraction
        // prints as 005021100000.
        var subMicroPicos = DateTime.Ticks % 10 * 100000 + PicoOffset;
        var d = DateTime.AddTicks(subMicroPicos / PicosPerMicro * 10 - DateTime.Ticks % 10);
        var localPicos = d.Microsecond() * PicosPerMicro + d.Millisecond * PicosPerMilli + subMicroPicos % PicosPerMicro;
        return $"{d.Year:D4}-{d.Month:D2}-{d.Day:D2}T{d.Hour:D2}:{d.Minute:D2}:{d.Second:D2}.{localPicos:D12}";
    }

    public bool Equals(DateTimePico? other) => this == other;

    public override bool Equals(object? obj)
    {
        if (obj is null) return false;
        if (ReferenceEquals(this, obj)) return true;
        if (obj.GetType() != GetType()) return false;
        return this == (DateTimePico)obj;
    }

    public override int GetHashCode()
    {
        unchecked
        {
            return (DateTime.GetHashCode() * 397) ^ PicoOffset.GetHashCode();
        }
    }

    /// <summary>
    /// If either operand is null, &lt; and &gt; return false, while == treats two nulls as equal,
    /// so &lt;= and &gt;= return true for two nulls.
    /// </summary>
    public static bool operator <(DateTimePico? a, DateTimePico? b)
    {
        if (a is null || b is null) return false;
        return (a.DateTime < b.DateTime) || ((a.DateTime == b.DateTime) && (a.PicoOffset < b.PicoOffset));
    }

    public static bool operator >(DateTimePico? a, DateTimePico? b)
    {
        if (a is null || b is null) return false;
        return (a.DateTime > b.DateTime) || ((a.DateTime == b.DateTime) && (a.PicoOffset > b.PicoOffset));
    }

    public static bool operator ==(DateTimePico? a, DateTimePico? b)
    {
        var aNull = a is null;
        var bNull = b is null;
        if (aNull && bNull) return true;
        if (aNull || bNull) return false;
        return (a!.DateTime == b!.DateTime) && (a.PicoOffset == b.PicoOffset);
    }

    public static bool operator !=(DateTimePico? lhs, DateTimePico? rhs) => lhs == rhs == false;

    public static bool operator <=(DateTimePico? a, DateTimePico? b) => a < b || a == b;

    public static bool operator >=(DateTimePico? a, DateTimePico? b) => a > b || a == b;
}
