/*
 * Builds by reflection a compilable lambda that creates a new TResult and fills each writable
 * public property from the same-named readable property of the source.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;

namespace Allevia.Extensions
{
    public static class SelectExtentions
    {
        /// <summary>
        /// 生成从源类型到结果类型的映射表达式，按名称复制可转换的公共属性。
        /// </summary>
        /// <typeparam name="TSource">表达式参数类型。</typeparam>
        /// <typeparam name="TResult">结果类型。</typeparam>
        /// <param name="type">源实例的实际类型，为null时取 <typeparamref name="TSource"/>。</param>
        /// <returns>映射表达式。</returns>
        public static Expression<Func<TSource, TResult>> GetLamda<TSource, TResult>(this Type type) where TResult : new()
        {
            type ??= typeof(TSource);
            var parameter = Expression.Parameter(typeof(TSource), "source");
            // The parameter stays typed as TSource while properties are looked up on type, so this
            // cast lets an object-typed parameter reach the runtime class's members.
            var source = Expression.Convert(parameter, type);
            var bindings = new List<MemberBinding>();
            foreach (var property in typeof(TResult).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                var sourceProperty = type.GetProperty(property.Name, BindingFlags.Public | BindingFlags.Instance);
                // A property is skipped when the target has no public setter, the source lacks it
                // or its public getter, or the types do not fit; skipped targets keep what the
                // parameterless constructor gives them.
                if (property.GetSetMethod() == null || sourceProperty?.GetGetMethod() == null
                    || !property.PropertyType.IsAssignableFrom(sourceProperty.PropertyType))
                    continue;
                // A binding must match the target type exactly, so an int source bound to an int?
                // target passes IsAssignableFrom but still needs this lifted Convert.
                bindings.Add(Expression.Bind(property, Expression.Convert(Expression.Property(source, sourceProperty), property.PropertyType)));
            }
            return Expression.Lambda<Func<TSource, TResult>>(Expression.MemberInit(Expression.New(typeof(TResult)), bindings), parameter);
        }
    }
}
