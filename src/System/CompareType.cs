namespace System
{
    /// <summary>
    /// 比较类型
    /// </summary>
    public enum CompareType
    {
        /// <summary>
        /// 等于
        /// </summary>
        Eq,
        /// <summary>
        /// 不等于
        /// </summary>
        Ne,
        /// <summary>
        /// 小于
        /// </summary>
        Lt,
        /// <summary>
        /// 小于等于
        /// </summary>
        Le,
        /// <summary>
        /// 大于
        /// </summary>
        Gt,
        /// <summary>
        /// 大于等于
        /// </summary>
        Ge,
        /// <summary>
        /// 小于，同 <see cref="Lt"/>
        /// </summary>
        Less = Lt,
        /// <summary>
        /// 等于，同 <see cref="Eq"/>
        /// </summary>
        Equal = Eq,
        /// <summary>
        /// 大于，同 <see cref="Gt"/>
        /// </summary>
        Greater = Gt,
    }
}
