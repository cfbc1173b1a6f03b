namespace System.ComponentModel;

/// <summary>
/// 指示一个属性/字段是时间类型(字符串格式化)
/// </summary>
/// <remarks>
/// 初始化
/// </remarks>
/// <param name="format">时间格式</param>
public class DateTimeFormatAttribute(string? format = "yyyy-MM-dd HH:mm:ss") : Attribute
{
    /// <summary>
    /// 时间格式
    /// </summary>
    public string Format { get; } = format ?? "yyyy-MM-dd HH:mm:ss";
}
