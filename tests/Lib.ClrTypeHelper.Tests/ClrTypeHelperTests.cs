/*
 * Checks the ChangeType extensions on arrays and on types, the array helpers GetElementType2D and
 * SubArray, and the HResult and exception walks over nested AggregateExceptions.
 */
using Selmetra.Fentetra.Lib.ClrTypeHelper;

namespace Selmetra.Fentetra.Lib.ClrTypeHelper.Tests;

public class ClrTypeHelperTests
{
    [Fact]
    public void ChangeType_converts_arrays_through_the_custom_converters_and_jagged_arrays_per_row()
    {
        var ticks = new DateTime(2024, 1, 2, 0, 0, 0, DateTimeKind.Utc).Ticks;
        // Ticks given as long become UTC DateTime values with the same tick count.
        var dates = (DateTime[])new[] { ticks }.ChangeType(typeof(DateTime[]));
        Assert.Equal(DateTimeKind.Utc, dates[0].Kind);
        Assert.Equal(ticks, dates[0].Ticks);
        var jagged = (ushort[][])new[] { new short[] { -1, 2 } }.ChangeType(typeof(ushort[][]));
        // Elements are reinterpreted rather than range-checked: short -1 becomes 65535.
        Assert.Equal(new ushort[] { 65535, 2 }, jagged[0]);
        Assert.Equal(new long[] { 1, -1 }, (long[])new[] { 1, -1 }.ChangeType(typeof(long[])));
        Assert.Equal(new[] { DayOfWeek.Monday }, (DayOfWeek[])new[] { 1 }.ChangeType(typeof(DayOfWeek[])));
        // The int serves as the capacity of a new List<int>, so 4 gives Capacity 4.
        Assert.Equal(4, ((List<int>[])new[] { 4 }.ChangeType(typeof(List<int>[])))[0].Capacity);
        Assert.Equal(typeof(short), new[] { new short[1] }.GetElementType2D());
        // SubArray takes a start index and a length: index 1, length 2 of 1,2,3,4 gives 2,3.
        Assert.Equal(new[] { 2, 3 }, (int[])new[] { 1, 2, 3, 4 }.SubArray(1, 2));
    }

    [Fact]
    public void TypeExt_reinterprets_signed_and_unsigned_and_rejects_others()
    {
        Assert.Equal(uint.MaxValue, typeof(int).ChangeType(-1, typeof(uint)));
        Assert.Throws<NotSupportedException>(() => typeof(string).ChangeType("x", typeof(int)));
    }

    [Fact]
    public void First_regular_HResult_is_found_inside_aggregates()
    {
        var inner = new IOException("disk full", unchecked((int)HResult.ErrorDiskFull));
        var ex = new AggregateException(new AggregateException(inner));
        Assert.Equal(unchecked((int)HResult.ErrorDiskFull), ex.GetFirstRegularHResultError());
        // Passing true counts both aggregates as well as the IOException, three in all.
        Assert.Equal(3, ex.EnumerateExceptions(true).Count());
    }
}
