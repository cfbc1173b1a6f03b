namespace System.ComponentModel;

#pragma warning disable IDE1100

/// <summary>
/// 指示一个属性/字段是时间类型(字符串格式化)
/// </summary>
public class TimeFormatAttribute : DateTimeFormatAttribute
{
    /// <summary>
    /// 初始化
    /// </summary>
    public TimeFormatAttribute() : base("HH:mm:ss")
    {
    }
}

#pragma warning restore IDE1100
