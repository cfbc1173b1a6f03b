namespace System.ComponentModel.DataAnnotations.Schema;

/// <summary>
/// 外键删除时关联实体的行为
/// </summary>
public enum HnDeleteBehavior
{
    /// <summary>
    /// 限制，存在关联实体时不允许删除
    /// </summary>
    Restrict,
    /// <summary>
    /// 级联删除关联实体
    /// </summary>
    Cascade,
    /// <summary>
    /// 关联实体的外键置为null
    /// </summary>
    SetNull,
    /// <summary>
    /// 不做任何操作
    /// </summary>
    NoAction,
}
