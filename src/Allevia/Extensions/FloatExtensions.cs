/*
 * Widens a float to double, either rounded to a clamped number of decimals or by way of the
 * float's string form.
 */
using System;

namespace Allevia.Extensions
{
    public static class FloatExtensions
    {
        /// <summary>
        /// 四舍五入取指定小数位。
        /// </summary>
        /// <param name="value">要取位的值。</param>
        /// <param name="digits">精度，小数位数、最大小数位15。</param>
        /// <returns>精度后的结果。</returns>
        public static double ToDouble(this float value, int digits)
        {
            // Digits are clamped to 0..15, the range Math.Round accepts, so out-of-range input
            // does not throw.
            if (digits < 0)
                digits = 0;
            if (digits > 15)
                digits = 15;
            return Math.Round(value, digits);
        }
        /// <summary>
        /// 转换为不带有精确度控制的双精度类型
        /// </summary>
        public static double ToDouble(this float value)
        {
            // Parsing the short string keeps the decimal form the user sees, e.g. 0.1f gives 0.1
            // and not 0.100000001490116. Both steps use the current culture.
            return double.Parse(value.ToString());
        }
    }
}
