namespace System
{
    public static class CompareTypeExtension
    {
        #region 比较器
        /// <summary>
        /// 整数转换为比较类型
        /// </summary>
        /// <param name="compareToResult">比较返回值</param>
        /// <returns>比较类型</returns>
        public static CompareType ToCompareType(int compareToResult)
        {
            // Only the sign matters: -5 maps to Less, 0 to Equal and 7 to Greater.
            return compareToResult < 0 ? CompareType.Less : compareToResult == 0 ? CompareType.Equal : CompareType.Greater;
        }

        /// <summary>
        /// 比较获取 CompareType
        /// </summary>
        /// <typeparam name="T">泛型</typeparam>
        /// <param name="comparable">可比较</param>
        /// <param name="other">其他</param>
        /// <returns>比较类型</returns>
        public static CompareType CompareToType<T>(this IComparable<T> comparable, T other)
        {
            // A null comparable is Less than any non-null other and Equal to null, so no call is
            // made on null.
            return comparable != null ? ToCompareType(comparable.CompareTo(other)) : other != null ? CompareType.Less : CompareType.Equal;
        }

        /// <summary>
        /// 比较获取 CompareType
        /// </summary>
        /// <param name="comparable">可比较</param>
        /// <param name="other">其他</param>
        /// <returns>比较类型</returns>
        public static CompareType CompareToType(this IComparable comparable, object other)
        {
            // Same null rule as the generic version. CompareTo may throw if other is of a type the
            // comparable cannot handle.
            return comparable != null ? ToCompareType(comparable.CompareTo(other)) : other != null ? CompareType.Less : CompareType.Equal;
        }
        #endregion
    }
}
