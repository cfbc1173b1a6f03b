/*
 * Converts between DateTime and Unix timestamps, and truncates a date to the start of its month,
 * year or day, or to the last second of its day.
 */
using System;

namespace Allevia.Extensions
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// 将日期格式化为基于1970-01-01 00:00:00.000 UTC(北京时间08:00:00.000)的时间戳。
        /// </summary>
        /// <param name="time">支持格式化的日期。</param>
        /// <param name="isLong">是否返回长整型时间戳(自1970-01-01 00:00:00.000 UTC以来的时间差毫秒数)。</param>
        /// <returns>长整型时间戳。</returns>
        public static long ToTimeStamp(this DateTime time, bool isLong = false)
        {
            // ToUniversalTime treats an Unspecified-kind value as local time. The cast truncates
            // fractions, e.g. 1.9 s becomes 1. By default the result is in seconds.
            if (isLong) return (long)(time.ToUniversalTime() - DateTime.UnixEpoch).TotalMilliseconds;
            return (long)(time.ToUniversalTime() - DateTime.UnixEpoch).TotalSeconds;
        }

        /// <summary>
        /// 将时间戳格式化为日期。
        /// </summary>
        public static DateTime ToDateTime(this long timestamp)
        {
            // The input is read as milliseconds, so only values made with isLong true convert back
            // correctly. The result is in local time with Unspecified kind.
            return DateTimeOffset.FromUnixTimeMilliseconds(timestamp).ToLocalTime().DateTime;
        }
        /// <summary>
        /// 返回当月首天日期
        /// </summary>
        public static DateTime ToMonthFirstDay(this DateTime dt)
        {
            // The time of day is dropped and the Kind becomes Unspecified.
            return new DateTime(dt.Year, dt.Month, 1);
        }
        /// <summary>
        /// 返回当年首天日期
        /// </summary>
        public static DateTime ToYearFirstDay(this DateTime dt)
        {
            return new DateTime(dt.Year, 1, 1);
        }
        /// <summary>
        /// 返回指定日期当天的开始时间
        /// </summary>
        public static DateTime ToDaysSrart(this DateTime dt)
        {
            // The time is cleared by formatting only the date as text and parsing it back with the
            // current culture, giving 00:00:00.
            return Convert.ToDateTime(dt.ToString("yyyy-MM-dd"));
        }
        /// <summary>
        /// 返回指定日期当天的结束时间
        /// </summary>
        public static DateTime ToDaysEnd(this DateTime dt)
        {
            // The end has a zero fraction, so a time like 23:59:59.500 falls after it.
            return Convert.ToDateTime(dt.ToString("yyyy-MM-dd 23:59:59"));

        }
    }
}
