using Allevia.Extensions;

namespace System
{
    /// <summary>
    /// 枚举
    /// </summary>
    public static class Enumeration
    {
        /// <summary>
        /// 获取枚举值的名称
        /// </summary>
        /// <param name="value">枚举值</param>
        /// <param name="isDescription">是否取描述</param>
        /// <returns>名称或描述，未定义的枚举值返回null</returns>
        public static string ToName(Enum value, bool isDescription)
        {
            if (!Enum.IsDefined(value.GetType(), value))
                return null;
            return isDescription ? value.GetDescripton() : value.ToString();
        }
    }
}
