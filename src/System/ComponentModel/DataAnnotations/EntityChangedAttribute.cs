namespace System.ComponentModel.DataAnnotations;

/// <summary>
/// 实体属性变更事件配置
/// </summary>
/// <remarks>
/// <see cref="EntityChangedAttribute"/> 构造
/// </remarks>
/// <param name="isEnabled">是否开启(默认开启)</param>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, Inherited = true, AllowMultiple = false)]
public class EntityChangedAttribute(bool isEnabled = true) : Attribute
{
    /// <summary>
    /// 属性变更事件总开关(默认开启)
    /// </summary>
    public bool IsEnabled { get; set; } = isEnabled;
}
