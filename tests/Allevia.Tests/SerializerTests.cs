/*
 * Checks the JSON serializer on a paged ApiResult round trip, the plain-bytes handling of strings,
 * ToJson on null and on a failure without data, and a nullable DateTime converter that reads two
 * formats.
 */
using System.Text;
using System.Text.Json;
using Allevia.Converter;
using Allevia.Data;
using Allevia.Extensions;
using Allevia.Serializer;

namespace Allevia.Tests;

public class SerializerTests
{
    [Fact]
    public void JsonDataSerializer_round_trips_a_paged_reply()
    {
        IDataSerializer serializer = new JsonDataSerializer();
        var data = serializer.Serialize(ApiResult.Success(new Paging<string>(["a", "b"], 2, 1, 5)));

        var json = Encoding.UTF8.GetString(data);
        Assert.Contains("\"errcode\":0", json);
        Assert.Contains("\"errmsg\":", json);
        Assert.Contains("\"data\":{", json);

        // Reading the same bytes back must restore the list and the page count of 3, for 5 items
        // at 2 a page.
        var back = serializer.Deserialize<ApiResult<Paging<string>>>(data);
        Assert.True(back.IsOk());
        Assert.Equal(["a", "b"], back.Data.List);
        Assert.Equal(3, back.Data.TotalPage);
    }

    [Fact]
    public void A_string_is_written_as_its_plain_bytes_and_null_gives_no_json()
    {
        IDataSerializer serializer = new JsonDataSerializer();
        // A string is written as its UTF-8 bytes, without JSON quotes.
        Assert.Equal(Encoding.UTF8.GetBytes("abc"), serializer.Serialize("abc"));
        Assert.Null(((object)null).ToJson());
        // A failure with no data leaves out the data member entirely.
        Assert.Equal("{\"errcode\":1,\"errmsg\":\"x\"}", ApiResult.Fail("x").ToJson());
    }

    class Stamp
    {
        public DateTime? Time { get; set; }
    }

    [Fact]
    public void DateTimeNullConverter_reads_both_forms_and_empty_and_writes_its_format()
    {
        var options = new JsonSerializerOptions { Converters = { new DateTimeNullConverter() } };
        var expected = new DateTime(2024, 8, 30, 11, 10, 20);
        Assert.Equal(expected, JsonSerializer.Deserialize<Stamp>("{\"Time\":\"2024-08-30 11:10:20\"}", options).Time);
        // The dashed form and the compact yyyyMMddHHmmss form are both read, an empty string reads
        // as null, and writing uses the dashed form.
        Assert.Equal(expected, JsonSerializer.Deserialize<Stamp>("{\"Time\":\"20240830111020\"}", options).Time);
        Assert.Null(JsonSerializer.Deserialize<Stamp>("{\"Time\":\"\"}", options).Time);
        Assert.Equal("{\"Time\":\"2024-08-30 11:10:20\"}", JsonSerializer.Serialize(new Stamp { Time = expected }, options));
    }
}
