/*
 * Checks ApiResult's success, failure and exception codes and their JSON member names, and checks
 * Paging's page-count rounding and argument checks.
 */
using System.Text.Json;
using Allevia.Data;

namespace Allevia.Tests;

public class DataTests
{
    [Fact]
    public async Task ApiResult_carries_its_codes_and_writes_errcode_errmsg_data()
    {
        Assert.True(ApiResult.Success().IsOk());
        Assert.Equal((1, "坏了"), (ApiResult.Fail("坏了").ErrCode, ApiResult.Fail("坏了").ErrMsg));
        Assert.False(ApiResult.Fail(2, "超时").IsOk());
        var exception = await ApiResult.ExceptionAsync<int>(new InvalidOperationException("boom"));
        // An exception result carries code 255, the exception message and default data, which is 0
        // for int.
        Assert.Equal((255, "boom", 0), (exception.ErrCode, exception.ErrMsg, exception.Data));
        Assert.Equal(42, (await ApiResult.SuccessAsync(42)).Data);

        // Fail(data, code, message) must serialize under the lowercase names errcode, errmsg and
        // data.
        using var json = JsonDocument.Parse(JsonSerializer.Serialize(ApiResult.Fail("x", 3, "msg")));
        Assert.Equal(3, json.RootElement.GetProperty("errcode").GetInt32());
        Assert.Equal("msg", json.RootElement.GetProperty("errmsg").GetString());
        Assert.Equal("x", json.RootElement.GetProperty("data").GetString());
    }

    [Fact]
    public void Paging_rounds_the_page_count_up()
    {
        // The page count is the total divided by the page size, rounded up: 21 items at 10 a page
        // give 3, 20 give exactly 2, and no items give 0.
        Assert.Equal(3, new Paging<int>([1], 10, 1, 21).TotalPage);
        Assert.Equal(2, new Paging<int>([1], 10, 1, 20).TotalPage);
        Assert.Equal(0, new Paging<int>([], 10, 1, 0).TotalPage);
    }

    [Fact]
    public void Paging_rejects_each_bad_argument()
    {
        Assert.Equal("pageSize", Assert.Throws<ArgumentOutOfRangeException>(() => new Paging<int>([], 0, 1, 1)).ParamName);
        // Page index 0 is rejected, so pages count from 1.
        Assert.Equal("pageIndex", Assert.Throws<ArgumentOutOfRangeException>(() => new Paging<int>([], 10, 0, 1)).ParamName);
        Assert.Equal("totalCount", Assert.Throws<ArgumentOutOfRangeException>(() => new Paging<int>([], 10, 1, -1)).ParamName);
        Assert.Throws<ArgumentNullException>(() => new Paging<int>(null, 10, 1, 1));
    }
}
