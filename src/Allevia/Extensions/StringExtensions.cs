/*
 * Checks strings against fixed formats with anchored regular expressions: email, mobile, landline
 * and 18-character ID numbers, the last also checking an embedded date and a weighted check
 * character.
 */
using System.Globalization;
using System.Text.RegularExpressions;

namespace Allevia.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// 是否是合法的邮箱地址，如：abc@163.com
        /// </summary>
        public static bool IsValidEmail(this string value)
        {
            return Regex.IsMatch(value, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }

        /// <summary>
        /// 是否是合法的手机号码，如：13812345678
        /// </summary>
        public static bool IsValidMobile(this string value)
        {
            return Regex.IsMatch(value, @"^1[3-9]\d{9}$");
        }

        /// <summary>
        /// 是否是合法的座机号码，如：010-12345678、0571-8888888、88888888
        /// </summary>
        public static bool IsVaildPhone(this string value)
        {
            // An optional area code of 0 plus 2 or 3 digits and an optional hyphen, then 7 or 8
            // digits.
            return Regex.IsMatch(value, @"^(0\d{2,3}-?)?\d{7,8}$");
        }

        /// <summary>
        /// 是否是合法的18位身份证号，校验出生日期和校验码
        /// </summary>
        public static bool IsValidIdcard(this string value)
        {
            if (!Regex.IsMatch(value, @"^\d{17}[\dXx]$"))
                return false;
            // Characters 6 to 13 must form a real yyyyMMdd date, so a month of 13 fails.
            if (!DateTime.TryParseExact(value.Substring(6, 8), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out _))
                return false;
            int[] weights = [7, 9, 10, 5, 8, 4, 2, 1, 6, 3, 7, 9, 10, 5, 8, 4, 2];
            int sum = 0;
            for (int i = 0; i < 17; i++)
            {
                sum += (value[i] - '0') * weights[i];
            }
            // For 11010519491231002X the weighted sum of the first 17 digits is 167, and 167 % 11
            // is 2, which indexes X in the table; upper-casing lets a lower-case x pass too.
            return "10X98765432"[sum % 11] == char.ToUpperInvariant(value[17]);
        }
    }
}
