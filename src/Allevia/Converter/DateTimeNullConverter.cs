/*
 * A System.Text.Json converter for nullable DateTime. It writes the value as a string in
 * DateTimeFormat and reads strings back leniently.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Allevia.Converter;

/// <summary>
/// Date类返回为自定义类型=>可空DateTime转换类
/// EP:public DateTime? CreateTime { get; set; }
/// 不要带ToLocalTime()
/// 返回格式 "2024-08-30 11:10:20" 不自定义为 "yyyy-MM-dd HH:mm:ss"
/// </summary>
public class DateTimeNullConverter : JsonConverter<DateTime?>
{
    public string DateTimeFormat { get; set; } = "yyyy-MM-dd HH:mm:ss";

    public override DateTime? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        // A null or empty string token becomes null rather than an error.
        if (string.IsNullOrEmpty(reader.GetString())) return null;
        var s = reader.GetString();
        if(s == null) return null;
        // Strings that the current culture can parse are used as is. Otherwise a 14-digit
        // yyyyMMddHHmmss form is tried, and ParseExact throws FormatException if that also fails.
        if (!DateTime.TryParse(s, out DateTime t))
        {
            t = DateTime.ParseExact(s, "yyyyMMddHHmmss",
                                    new System.Globalization.CultureInfo("zh-CN"),
                                    System.Globalization.DateTimeStyles.AllowWhiteSpaces);
        }
        return t;
    }

    public override void Write(Utf8JsonWriter writer, DateTime? value, JsonSerializerOptions options)
    {
        // A null value writes a JSON null instead of a string.
        writer.WriteStringValue(value?.ToString(DateTimeFormat));
    }
}
