namespace System.ComponentModel.DataAnnotations.Schema;

/// <summary>
/// 表示外键的关联行为和约束
/// </summary>
/// <remarks>
/// 初始化
/// </remarks>
/// <param name="name">导航属性或关联外键属性的名称</param>
/// <param name="behavior">导航属性/外键的关联行为模式,默认为限制(Restrict)</param>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
public class HnForeignKeyAttribute(string name, HnDeleteBehavior behavior = HnDeleteBehavior.Restrict) : ForeignKeyAttribute(name)
{
    /// <summary>
    /// 获取用于相关实体依赖和从属关系的外键的行为。
    /// </summary>
    public HnDeleteBehavior DeleteBehavior { get; } = behavior;
}
