/*
 * Turns a TimeSpan into per-unit values and formats them either as an angle-style string or as a
 * label with unit names. ToUnitValues splits the span into day-to-microsecond components, trims
 * zero units at both ends and carries the sign only on the leading value. ToAngleString and
 * ToDescription then keep Second and larger units and append a symbol from ToAngle or a name from
 * ToUnit to each value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace System
{
    /// <summary>
    /// TimeSpan单位扩展类
    /// </summary>
    public static class TimeSpanUnitExtension
    {
        /// <summary>
        /// 名称
        /// </summary>
        /// <param name="timeSpanUnit"></param>
        /// <param name="isLong"></param>
        /// <returns></returns>
        public static string ToUnit(this TimeSpanUnit timeSpanUnit, bool isLong)
        {
            // The long format names Minute and Hour directly and takes every other unit from
            // Enumeration.ToName; a null name in either branch becomes an ArgumentException.
            if (isLong)
            {
                // 长格式
                return timeSpanUnit switch
                {
                    TimeSpanUnit.Minute => "分钟",
                    TimeSpanUnit.Hour => "小时",
                    _ => Enumeration.ToName(timeSpanUnit, true),
                } ?? throw new ArgumentException("未知的 TimeSpan 单位", nameof(timeSpanUnit));
            }
            else
            {
                // 短格式
                return Enumeration.ToName(timeSpanUnit, true) ?? throw new ArgumentException("未知的 TimeSpan 单位", nameof(timeSpanUnit));
            }
        }

        /// <summary>
        /// 名称
        /// </summary>
        /// <param name="timeSpanUnit"></param>
        /// <returns></returns>
        /// <exception cref="NotSupportedException"></exception>
        public static string ToAngle(this TimeSpanUnit timeSpanUnit)
        {
            // Only Second through Day have a symbol; any other unit, including the sub-second
            // ones, throws NotSupportedException.
            return timeSpanUnit switch
            {
                TimeSpanUnit.Second => "″",
                TimeSpanUnit.Minute => "′",
                TimeSpanUnit.Hour => "°",
                TimeSpanUnit.Day => ". ",
                _ => throw new NotSupportedException($"{nameof(ToAngle)}时，{nameof(TimeSpan)} 单位({timeSpanUnit}) 不受支持"),
            };
        }

        /// <summary>
        /// 转为标签值
        /// </summary>
        /// <param name="timeSpan"></param>
        /// <param name="ignoreDefault"></param>
        /// <returns></returns>
        public static IEnumerable<(TimeSpanUnit, int)> ToUnitValues(this TimeSpan timeSpan, bool ignoreDefault)
        {
            // A zero span has no nonzero unit to keep, so it yields either nothing or a single
            // zero-second entry.
            if (timeSpan == default)
            {
                if (ignoreDefault)
                    return Array.Empty<(TimeSpanUnit, int)>();
                else
                    return new[] { (TimeSpanUnit.Second, 0) };
            }
            // Trimming runs from both ends: for 8.5 hours the list µs 0, ms 0, s 0, m 30, h 8, d 0
            // loses its low zeros, is reversed to d 0, h 8, m 30, and loses d 0, leaving h 8, m 30
            // largest first; zeros between nonzero units survive this step.
            var collection = new (TimeSpanUnit, int)[]
            {
                (TimeSpanUnit.Microsecond, timeSpan.Microseconds),                    // μs
                (TimeSpanUnit.Millisecond, timeSpan.Milliseconds),                    // ms
                (TimeSpanUnit.Second, timeSpan.Seconds),                    // s
                (TimeSpanUnit.Minute, timeSpan.Minutes),                    // m
                (TimeSpanUnit.Hour, timeSpan.Hours),                      // h
                (TimeSpanUnit.Day, timeSpan.Days),                    // d
            }.SkipWhile(item => item.Item2 == 0).Reverse().SkipWhile(item => item.Item2 == 0);
            if (ignoreDefault)
                collection = collection.Where(item => item.Item2 != 0);
            // TimeSpan components all share the span's sign, so negating every entry after the
            // first leaves the minus on the leading unit only; for example −8.5 hours gives h −8,
            // m 30.
            return collection.Select((item, index) => index != 0 && timeSpan < TimeSpan.Zero ? (item.Item1, -item.Item2) : item);
        }

        /// <summary>
        /// 地理位置隐含的角度计量，如TimeSpan.FromHours(8.5)表示东八区半，表示为8°30′0″
        /// </summary>
        /// <param name="timeSpan"></param>
        /// <param name="ignoreDefault">忽略默认值。如：TimeSpan.FromHours(8.5) 表示东八区半 表示为8°30′0″，如果天为0则格式化为30′0″，如果分为0则格式化为0″</param>
        /// <returns></returns>
        public static string ToAngleString(this TimeSpan timeSpan, bool ignoreDefault = false)
        {
            // The filter keeps Second and the larger units, whose TimeSpanUnit values are 0 and
            // above, so ToAngle never sees the sub-second units it does not support.
            return string.Concat(timeSpan.ToUnitValues(ignoreDefault).Where(item => item.Item1 >= 0).Select(item => $"{item.Item2}{item.Item1.ToAngle()}"));
        }

        /// <summary>
        /// 标签格式
        /// </summary>
        /// <returns></returns>
        public static string ToDescription(this TimeSpan timeSpan, bool isLong = true)
        {
            // Zero-valued units are dropped for any nonzero span, while a zero span still prints
            // its single zero-second entry; the same unit filter as ToAngleString applies.
            return string.Concat(timeSpan.ToUnitValues(timeSpan != default).Where(item => item.Item1 >= 0).Select(item => $"{item.Item2}{item.Item1.ToUnit(isLong)}"));
        }
    }
}
