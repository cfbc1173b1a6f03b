using System.ComponentModel;

namespace System
{
    /// <summary>
    /// TimeSpan单位
    /// </summary>
    public enum TimeSpanUnit
    {
        /// <summary>
        /// 微秒
        /// </summary>
        [Description("微秒")]
        Microsecond = -2,
        /// <summary>
        /// 毫秒
        /// </summary>
        [Description("毫秒")]
        Millisecond = -1,
        /// <summary>
        /// 秒
        /// </summary>
        [Description("秒")]
        Second = 0,
        /// <summary>
        /// 分
        /// </summary>
        [Description("分")]
        Minute = 1,
        /// <summary>
        /// 时
        /// </summary>
        [Description("时")]
        Hour = 2,
        /// <summary>
        /// 天
        /// </summary>
        [Description("天")]
        Day = 3,
    }
}
