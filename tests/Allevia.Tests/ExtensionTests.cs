/*
 * Exercises the general extension methods: type defaults and nullable unwrapping,
 * generic-definition lookup, enum descriptions, day and month boundaries, Unix time stamps,
 * coordinate conversion, byte search and cloning, byte-order writing, and a concurrent GetOrAdd
 * that runs its factory once per key.
 */
using System.Buffers.Binary;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Net;
using Allevia.Common;
using Allevia.Extensions;

namespace Allevia.Tests;

public class ExtensionTests
{
    class Base<T> { }
    class Derived : Base<int> { }

    [Fact]
    public void DataType_answers_type_questions()
    {
        Assert.Equal(0, typeof(int).Default());
        Assert.Null(typeof(string).Default());
        Assert.True(typeof(int).IsNullOrDefault(null));
        Assert.False(typeof(int).IsDefault(1));

        Assert.True(typeof(int?).TryGetIgnoreNullableType(out var inner));
        Assert.Equal(typeof(int), inner);
        Assert.Equal(typeof(string), typeof(string).GetIgnoreNullableType());
    }

    [Fact]
    public void HasImplementedRawGeneric_searches_interfaces_and_base_classes()
    {
        Assert.True(typeof(List<int>).HasImplementedRawGeneric(typeof(IEnumerable<>)));
        // Derived is matched through its base class Base<int>, not through an interface.
        Assert.True(typeof(Derived).HasImplementedRawGeneric(typeof(Base<>)));
        Assert.False(typeof(Derived).HasImplementedRawGeneric(typeof(IEnumerable<>)));
        Assert.False(typeof(string).HasImplementedRawGeneric(typeof(List<>)));
    }

    enum Color { [Description("红")] Red, Green }

    [Flags]
    enum Right { [Description("无")] None = 0, [Description("读")] Read = 1, [Description("写")] Write = 2, [Description("删")] Delete = 4 }

    [Fact]
    public void GetDescripton_reads_descriptions_and_joins_flags()
    {
        Assert.Equal("红", Color.Red.GetDescripton());
        Assert.Equal("Green", Color.Green.GetDescripton());
        // A flags value lists the description of each set flag, joined by the separator, so Read |
        // Delete gives 读|删.
        Assert.Equal("读|删", (Right.Read | Right.Delete).GetDescripton("|"));
        // Zero matches the None member directly and gives its own description.
        Assert.Equal("无", Right.None.GetDescripton());
    }

    [Fact]
    public void Dates_give_the_first_and_last_moments()
    {
        var time = new DateTime(2024, 8, 30, 11, 10, 20);
        Assert.Equal(new DateTime(2024, 8, 30), time.ToDaysSrart());
        // The end of the day is 23:59:59, with no fraction of a second.
        Assert.Equal(new DateTime(2024, 8, 30, 23, 59, 59), time.ToDaysEnd());
        Assert.Equal(new DateTime(2024, 8, 1), time.ToMonthFirstDay());
        Assert.Equal(new DateTime(2024, 1, 1), time.ToYearFirstDay());
    }

    [Fact]
    public void Time_stamps_count_from_the_unix_epoch_and_round_trip_in_any_time_zone()
    {
        // Starting from the epoch in local time keeps the expected stamps true in any time zone.
        var origin = DateTime.UnixEpoch.ToLocalTime();
        Assert.Equal(0, DateTime.UnixEpoch.ToTimeStamp());
        // Seconds are truncated, so 90.5 gives 90; the true flag switches to milliseconds, giving
        // 90500.
        Assert.Equal(90, origin.AddSeconds(90.5).ToTimeStamp());
        Assert.Equal(90500, origin.AddSeconds(90.5).ToTimeStamp(true));
        var time = new DateTime(2026, 7, 1, 12, 0, 0);
        Assert.Equal(time, time.ToTimeStamp(true).ToDateTime());
        // ToDateTime gives local time, so the value is moved back to UTC before it is compared
        // with one second after the epoch.
        Assert.Equal(new DateTime(1970, 1, 1, 0, 0, 1), 1000L.ToDateTime().ToUniversalTime());
    }

    static double Metres(Location a, Location b)
    {
        // A flat approximation of distance: about 111320 metres per degree, with longitude scaled
        // by the cosine of the latitude.
        var dLat = (a.Lat - b.Lat) * 111320;
        var dLng = (a.Lng - b.Lng) * 111320 * Math.Cos(a.Lat * Math.PI / 180);
        return Math.Sqrt(dLat * dLat + dLng * dLng);
    }

    [Fact]
    public void Coordinates_move_to_GCJ02_and_back()
    {
        var wgs = new Location(116.397, 39.909);
        var gcj = wgs.WGS84TOGCJ02();
        // The converted point must move between 100 and 1000 metres, and converting back may miss
        // the start by up to 5 metres.
        Assert.InRange(Metres(wgs, gcj), 100, 1000);
        Assert.InRange(Metres(wgs, gcj.WGS02_TO_GCJ84()), 0, 5);
        Assert.Equal([39.909, 116.397], wgs.ToDoubleArray());
    }

    [Fact]
    public void Bytes_are_searched_and_cloned_within_their_window()
    {
        IList<byte> data = new byte[] { 1, 2, 3, 1, 2, 3 };
        Assert.Equal(0, data.IndexOf(new byte[] { 1, 2 }));
        Assert.Equal(3, data.IndexOf(1, 5, [1, 2]));
        // The match at index 3 lies inside the window given by 1 and 5 but not the one given by 1
        // and 3.
        Assert.Equal(-1, data.IndexOf(1, 3, [1, 2]));
        Assert.Equal(-1, data.IndexOf([3, 3]));
        // An empty pattern throws ArgumentNullException rather than matching.
        Assert.Throws<ArgumentNullException>(() => data.IndexOf([]));

        // Three elements from index 1, the same for an array and for a List.
        Assert.Equal([2, 3, 1], data.CloneRange(1, 3));
        Assert.Equal([2, 3, 1], new List<byte>(data).CloneRange(1, 3));

        Assert.NotEqual(new IPEndPoint(IPAddress.Parse("2001:db8::1"), 80).ToGuid(), new IPEndPoint(IPAddress.Parse("2001:db8::2"), 80).ToGuid());
    }

    [Fact]
    public void BinaryPrimitive_writes_in_the_asked_byte_order()
    {
        Assert.Equal([0, 0, 0, 1], BinaryPrimitive.WriteInt32BigEndian(1));
        Assert.Equal([1, 0, 0, 0], BinaryPrimitive.WriteInt32LittleEndian(1));
        Assert.Equal([0x12, 0x34], BinaryPrimitive.WriteUInt16BigEndian(0x1234));
        // -2 in two's complement is 0xFFFE, high byte first.
        Assert.Equal([0xFF, 0xFE], BinaryPrimitive.WriteInt16BigEndian(-2));
        // 1.0 as an IEEE 754 double is 0x3FF0000000000000.
        Assert.Equal([0x3F, 0xF0, 0, 0, 0, 0, 0, 0], BinaryPrimitive.WriteDoubleBigEndian(1.0));
    }

    [Fact]
    public void GetOrAddForSafe_calls_its_factory_once_per_key()
    {
        var dic = new ConcurrentDictionary<string, int>();
        var calls = 0;
        // 100 parallel calls over two keys must run the factory exactly twice, where plain
        // ConcurrentDictionary.GetOrAdd may run it more than once under contention.
        Parallel.For(0, 100, i => dic.GetOrAddForSafe(i % 2 == 0 ? "a" : "b", key => { Interlocked.Increment(ref calls); return key.Length; }));
        Assert.Equal(2, calls);
        Assert.Equal(1, dic["a"]);
    }
}
