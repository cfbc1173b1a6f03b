/*
 * Provides a null guard, object-to-object mapping through a compiled expression from GetLamda, and
 * JSON serialization with System.Text.Json.
 */
using System;
using System.Text.Json;

namespace Allevia.Extensions
{
    public static class ObjectExtensions
    {
        public static void CheckNotNull(this object value, string paramName)
        {
            if (value == null)
            {
                throw new ArgumentNullException(paramName);
            }
        }
        /// <summary>
        /// 实例转对象。
        /// </summary>
        public static TResult? MapTo<TResult>(this object? source) where TResult : class, new()
        {
            if (source == null)
            {
                return null;
            }

            var type = source.GetType();
            // A struct passed as object arrives boxed and is rejected here.
            if (type.IsValueType)
            {
                throw new ArgumentException("不能是值类型", nameof(source));
            }
            // The mapping expression is built and compiled again on every call.
            return type.GetLamda<object, TResult>().Compile()(source);
        }

        /// <summary>
        /// 对象转对象。
        /// </summary>
        public static TResult? MapTo<TSource, TResult>(this TSource? source) where TSource : class where TResult : class, new()
        {
            if (source == null)
            {
                return null;
            }

            // The mapping is built from the compile-time TSource, while the object overload uses
            // the runtime type of source.
            return SelectExtentions.GetLamda<TSource, TResult>(null).Compile()(source);
        }
        /// <summary>
        /// json字符串
        /// </summary>
        public static string? ToJson<T>(this T? source)
        {
            // A null source gives null, not the JSON text "null".
            if (source == null)
            {
                return null;
            }
            return JsonSerializer.Serialize(source);
        }
    }
}
