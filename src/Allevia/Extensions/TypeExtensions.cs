/*
 * Reports whether a type carries a given attribute by passing the attribute type and the inherit
 * flag straight to Type.IsDefined.
 */
using System;

namespace Allevia.Extensions
{
    public static class TypeExtensions
    {
        /// <summary>
        /// 类型是否声明了指定特性。
        /// </summary>
        /// <typeparam name="TAttribute">特性类型。</typeparam>
        /// <param name="type">类型。</param>
        /// <param name="inherit">是否查找继承链。</param>
        /// <returns>是否声明了指定特性。</returns>
        public static bool HasAttribute<TAttribute>(this Type type, bool inherit) where TAttribute : Attribute
        {
            // With inherit true, base classes are searched as well, and attributes derived from
            // TAttribute also count as a match.
            return type.IsDefined(typeof(TAttribute), inherit);
        }
    }
}
