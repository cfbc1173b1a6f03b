namespace System.ComponentModel.DataAnnotations;

/// <summary>
/// 标记指定的属性为实体主键
/// </summary>
/// <remarks>
/// Creates a new instance of <see cref="KeysAttribute"/>.
/// </remarks>
/// <param name="propertyName">Name for property to be used as primary key.</param>
/// <param name="propertyNames">Names for properties to be used as primary key.</param>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
public class KeysAttribute(string propertyName, params string[] propertyNames) : Attribute
{
    /// <summary>
    /// List of properties to be used as primary key.
    /// </summary>
    public string[] PropertyNames { get; } = [.. new List<string>(propertyNames is null ? 0 : (1 + propertyNames.Length)) { string.IsNullOrEmpty(propertyName) ? throw new ArgumentNullException(nameof(propertyName)) : propertyName }, .. propertyNames ?? []];
}
