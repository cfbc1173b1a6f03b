/*
 * Gets an enum value's Description attribute text, falling back to the member name. For Flags
 * enums it joins the texts of the defined members contained in the value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace Allevia.Extensions
{
    public static class EnumExtension
    {
        /// <summary>
        /// 获取枚举描述，若声明 <see cref="FlagsAttribute"/> 特性，自动处理依次取子级枚举对应的枚举描述并组合，组合时通过指定的分隔符连接起来。
        /// </summary>
        /// <param name="data">要获取枚举描述的枚举实例。</param>
        /// <param name="separator">组合时通过指定的分隔符连接起来。</param>
        /// <returns>枚举描述。</returns>
        /// <remarks>
        /// 默认由半角逗号(,)作为分隔符。
        /// </remarks>
        public static string GetDescripton(this Enum data, string separator = ",")
        {
            Type enumType = data.GetType();
            if (enumType.HasAttribute<FlagsAttribute>(false))
            {
                var array = Enum.GetValues(enumType);
                long no = Convert.ToInt64(data);
                // A zero flag value is looked up as itself, giving the zero member's description,
                // or "0" if none is defined.
                if (no == 0L)
                {
                    return GetDescripton(enumType, data);
                }
                var descriptions = new List<string>(array.Length);
                long covered = 0L;
                foreach (var item in array)
                {
                    long largeNo = Convert.ToInt64(item);
                    // A member is taken when it is nonzero, all of its bits are set in the value,
                    // and it adds at least one bit not yet covered. GetValues returns members in
                    // ascending order. E.g. with A=1, B=2, AB=3 and value 3: A is added (covered
                    // 1), B is added (covered 3), and AB is skipped. Bits that belong to no member
                    // are dropped.
                    if (largeNo != 0L && (largeNo & no) == largeNo && (largeNo & ~covered) != 0L)
                    {
                        covered |= largeNo;
                        descriptions.Add(GetDescripton(enumType, (Enum)item));
                    }
                }
                return string.Join(separator, descriptions);
            }
            return GetDescripton(enumType, data);
        }
        private static string GetDescripton(Type enumType, Enum data)
        {
            // For a value with no single member, ToString gives a number or a combined list.
            // GetField then finds nothing, and that text is returned.
            var name = data.ToString();
            var fi = enumType.GetField(name);
            return fi?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? name;
        }
    }
}
