/*
 * Exercises a set of platform helpers with small fixed inputs: IP network math, a text table
 * formatter, a picosecond timestamp, a semaphore whose limit can grow, range-checked configuration
 * readers, array element conversion with endian converters, and string and date extensions. Each
 * test builds its own inputs, and no state is shared between tests. The private TimeoutStream is
 * the one helper type: its async reads hang until it is disposed, so the timeout path of
 * ReadWithTimeoutAsync can be reached without a real silent device.
 */
using System.Net;
using Microsoft.Extensions.Configuration;
using Selmetra.Fentetra.Lib.Platform;
using Selmetra.Fentetra.Lib.Platform.ClrTypes;
using Selmetra.Fentetra.Lib.Platform.Endian;

namespace Selmetra.Fentetra.Lib.Platform.Tests;

public class PlatformTests
{
    [Fact]
    public void Network_broadcast_sets_the_host_bits_and_a_single_host_is_its_own_broadcast()
    {
        // A /24 prefix leaves 8 host bits, and setting them all turns .0 into .255; a /32 prefix
        // has no host bits, so the address is its own broadcast.
        Assert.Equal(IPAddress.Parse("10.1.2.255"), new IPNetwork(IPAddress.Parse("10.1.2.0"), 24).GetUdpBroadcast());
        Assert.Equal(IPAddress.Parse("10.1.2.3"), new IPNetwork(IPAddress.Parse("10.1.2.3"), 32).GetUdpBroadcast());
        // A /30 prefix leaves 2 host bits, so there are four addresses, and the enumeration
        // includes both the network address .0 and the broadcast address .3.
        Assert.Equal(new[] { "10.1.2.0", "10.1.2.1", "10.1.2.2", "10.1.2.3" },
            new IPNetwork(IPAddress.Parse("10.1.2.0"), 30).GetIPv4Addresses().Select(a => a.ToString()));
    }

    [Fact]
    public void TextTable_aligns_columns_and_transposes()
    {
        // Builds a fresh table for each assertion, so neither result depends on what the other
        // call did to its table.
        TextTable Make()
        {
            var t = TextTable.WithHeader("id", "name");
            t.AddRow("1", "alpha");
            // A row with fewer cells than the header is padded: the missing name cell becomes five
            // spaces, the width of "alpha".
            t.AddRow("22");
            return t;
        }
        // Each column is as wide as its widest cell ("id" widens to 2 for "22"; "name" widens to 5
        // for "alpha"), cells are joined by " | ", and rows are joined by "\n" with no trailing
        // newline.
        Assert.Equal("id | name \n1  | alpha\n22 |      ", Make().ToString());
        // After transposing, the header becomes the first column (width 4, from "name"), and the
        // empty cell in the last column is padded to 2 spaces.
        Assert.Equal("id   | 1     | 22\nname | alpha |   ", Make().Transpose().ToString());
    }

    [Fact]
    public void DateTimePico_orders_by_time_then_picoseconds()
    {
        var t = new DateTime(2024, 1, 2, 3, 4, 5, DateTimeKind.Utc);
        Assert.True(new DateTimePico(t, 5) < new DateTimePico(t, 6));
        // A tick is 100 ns, or 100,000 ps, so a time one tick later outranks the same time plus
        // 99,999 ps.
        Assert.True(new DateTimePico(t.AddTicks(1)) > new DateTimePico(t, 99_999));
        Assert.Equal(new DateTimePico(t, 7), new DateTimePico(t).AddPico(7));
    }

    [Fact]
    public async Task DynamicSemaphore_lets_a_waiter_through_after_the_limit_grows()
    {
        var sem = new DynamicSemaphore(1, 1);
        await sem.WaitAsync(CancellationToken.None);
        var second = sem.WaitAsync(CancellationToken.None);
        // Gives the second waiter time to run, so the IsCompleted check shows that it is blocked
        // rather than merely slow.
        await Task.Delay(50);
        Assert.False(second.IsCompleted);
        // Raising the limit alone must release the pending waiter; the test never calls a release.
        sem.UpdateMaxCount(2);
        // Bounds the wait, so a waiter that is never released fails with TimeoutException instead
        // of hanging the test run.
        await second.WaitAsync(TimeSpan.FromSeconds(5));
    }

    [Fact]
    public void Configuration_values_are_parsed_range_checked_and_defaulted()
    {
        var c = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
            { ["a"] = "00:00:05", ["n"] = "42", ["b"] = "true", ["e"] = "" }).Build();
        Assert.Equal(TimeSpan.FromSeconds(5), c.GetTimeSpan("a", TimeSpan.Zero, TimeSpan.FromMinutes(1)));
        // 5 s lies above the 1 s maximum, so the same key that parsed above now throws.
        Assert.Throws<ArgumentException>(() => c.GetTimeSpan("a", TimeSpan.Zero, TimeSpan.FromSeconds(1)));
        Assert.Equal(42, c.GetInt("n", 0, 100));
        Assert.Throws<ArgumentException>(() => c.GetLong("n", 0, 10));
        Assert.True(c.GetBool("b"));
        // The empty value under "e" is treated like a missing one, so the default "x" is returned.
        Assert.Equal("x", c.GetString("e", "x"));
        // With no default given, a missing key throws.
        Assert.Throws<ArgumentException>(() => c.GetString("missing"));
    }

    [Fact]
    public void Arrays_change_element_type_and_endian_converters_round_trip()
    {
        // Converting -1 from int to uint wraps to uint.MaxValue instead of throwing.
        Assert.Equal(new uint[] { 1, uint.MaxValue }, (uint[])new[] { 1, -1 }.ChangeType(typeof(uint[])));
        Assert.Throws<NotSupportedException>(() => new[] { "x" }.ChangeType(typeof(DateTime[])));
        Assert.Equal(new long[] { 1, -1 }, (long[])new[] { 1, -1 }.ChangeType(typeof(long[])));
        // An int becomes an enum by its underlying value: 1 is Monday.
        Assert.Equal(new[] { DayOfWeek.Monday }, (DayOfWeek[])new[] { 1 }.ChangeType(typeof(DayOfWeek[])));
        // The int 4 becomes a List<int> whose Capacity is 4.
        Assert.Equal(4, ((List<int>[])new[] { 4 }.ChangeType(typeof(List<int>[])))[0].Capacity);
        var big = BigEndianBitConverter.GetBytes(new ushort[] { 0x0102 });
        Assert.Equal(new byte[] { 1, 2 }, big);
        // Reading the big-endian bytes 1, 2 as little-endian gives 0x0201, which shows that the
        // two converters use opposite byte orders.
        Assert.Equal(new ushort[] { 0x0201 }, LittleEndianBitConverter.ToUInt16Array(big));
        Assert.Equal(new[] { 1.5f }, LittleEndianBitConverter.ToSingleArray(LittleEndianBitConverter.GetBytes(new[] { 1.5f })));
    }

    [Fact]
    public void Iso8601_round_trips_and_strings_are_trimmed_and_pluralized()
    {
        var t = new DateTime(2024, 1, 2, 3, 4, 5, 678, DateTimeKind.Utc);
        Assert.Equal(t, DateTimeExt.FromIso8601String(t.ToIso8601String()));
        // Trailing NUL characters are removed.
        Assert.Equal("1.5", "1.5\0\0".TrimZerosRight());
        Assert.Equal("3 files", "file".Pluralize(3, true));
        Assert.Null("  ".NullIfWhiteSpace());
    }

    [Fact]
    public async Task ReadWithTimeout_closes_a_stream_that_does_not_answer()
    {
        var pipe = new System.IO.Pipes.AnonymousPipeServerStream();
        using var slow = new TimeoutStream(pipe) { ReadTimeout = 100 };
        // The inner ReadAsync never finishes on its own, so only the 100 ms ReadTimeout can end
        // this call.
        await Assert.ThrowsAsync<TimeoutException>(() => slow.ReadWithTimeoutAsync(new byte[4], 0, 4, CancellationToken.None));
    }

    private sealed class TimeoutStream(Stream inner) : Stream
    {
        public override bool CanTimeout => true;
        public override int ReadTimeout { get; set; }
        public override bool CanRead => true;
        public override bool CanSeek => false;
        public override bool CanWrite => false;
        public override long Length => throw new NotSupportedException();
        public override long Position { get => 0; set => throw new NotSupportedException(); }
        public override void Flush() { }
        public override int Read(byte[] buffer, int offset, int count) => inner.Read(buffer, offset, count);
        /// <summary>
        /// Ignores the buffer and the caller's token and waits on the closed token instead;
        /// ContinueWith runs even when that wait is cancelled, so the read completes with 0 only
        /// after Dispose.
        /// </summary>
        public override Task<int> ReadAsync(byte[] b, int o, int c, CancellationToken ct) => Task.Delay(Timeout.Infinite, closed.Token).ContinueWith(_ => 0);
        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
        public override void SetLength(long value) => throw new NotSupportedException();
        public override void Write(byte[] buffer, int offset, int count) => throw new NotSupportedException();
        private readonly CancellationTokenSource closed = new();
        /// <summary>
        /// Cancels before disposing the pipe, so any pending ReadAsync completes.
        /// </summary>
        protected override void Dispose(bool disposing) { closed.Cancel(); inner.Dispose(); base.Dispose(disposing); }
    }
}
