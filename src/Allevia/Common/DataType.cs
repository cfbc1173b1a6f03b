/*
 * Extension methods on System.Type for default values and generic-type checks. Default builds the
 * zero value of a value type through Activator.CreateInstance, and gives null for a reference type
 * or a null type. IsDefault and IsNullOrDefault compare an object against that value.
 * IsGenericTypeDefinition is the building block for IsNullableType, for the Nullable-unwrapping
 * pair, and for HasImplementedRawGeneric, which checks interfaces and then walks the base-type
 * chain.
 */
namespace Allevia.Common
{
    /// <summary>
    /// 表示类型(字段表达式)的扩展方法
    /// </summary>
    public static class DataType
    {
        #region 默认值
        /// <summary>
        /// 返回默认值
        /// </summary>
        /// <param name="type">要获取默认值的类型</param>
        /// <returns>类型的默认值，引用类型返回null</returns>
        public static object Default(this Type type)
        {
            // For int this returns a boxed 0; for string, or when type is null, it returns null.
            return type != null && type.IsValueType ? Activator.CreateInstance(type) : null;
        }

        /// <summary>
        /// obj是否是默认值
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="obj">判断对象</param>        
        /// <returns>是否是默认值</returns>
        public static bool IsDefault(this Type type, object obj)
        {
            // object.Equals handles null on either side, so a reference type with a null obj gives
            // true. A boxed zero only matches when its type is the same: a long 0 checked against
            // typeof(int) gives false.
            return object.Equals(obj, type.Default());
        }

        /// <summary>
        /// 是否是 null 或 默认 设置的默认值
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="obj">判断对象</param>        
        /// <returns>是否是默认值</returns>
        public static bool IsNullOrDefault(this Type type, object obj)
        {
            // A null obj short-circuits before Default is built, so null counts as default even
            // for a non-nullable value type.
            return obj == null || type.IsDefault(obj);
        }
        #endregion

        #region ==由泛型定义=====

        /// <summary>
        /// 是否是泛型类型定义
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="genericTypeDefinition">泛型类型定义</param>
        /// <returns>是否是泛型类型定义</returns>
        public static bool IsGenericTypeDefinition(this Type type, Type genericTypeDefinition)
        {
            // Matches either the definition itself or a closed type built from it, so List<int>
            // matches typeof(List<>). A null type falls through the ?. to false, unless
            // genericTypeDefinition is null as well, in which case == gives true.
            return type == genericTypeDefinition || type?.IsGenericType == true && type.GetGenericTypeDefinition() == genericTypeDefinition;
        }

        /// <summary>
        /// 是否是空类型
        /// </summary>
        /// <param name="type">类型</param>
        /// <returns>是否是空类型</returns>
        public static bool IsNullableType(this Type type)
        {
            return IsGenericTypeDefinition(type, typeof(Nullable<>));
        }

        /// <summary>
        /// 尝试获取忽略空类型后的类型，其结果表示是否为空类型 
        /// </summary>
        /// <param name="type">可能是空类型的类型</param>
        /// <param name="ignoreNullableType">忽略空类型后的类型</param>
        /// <returns>原类型是否是空类型</returns>
        public static bool TryGetIgnoreNullableType(this Type type, out Type ignoreNullableType)
        {
            bool isNullableType = type.IsNullableType();
            // For int? this yields int; any type that is not Nullable<> passes through unchanged.
            ignoreNullableType = isNullableType ? type.GetGenericArguments()[0] : type;
            return isNullableType;
        }

        /// <summary>
        /// 获取忽略空类型后的类型
        /// </summary>
        /// <param name="type">可能是空类型的类型</param>
        /// <returns>忽略空类型后的类型</returns>
        public static Type GetIgnoreNullableType(this Type type)
        {
            // The flag is dropped; callers only get the unwrapped type.
            type.TryGetIgnoreNullableType(out var ignoreNullableType);
            return ignoreNullableType;
        }

        /// <summary>
        /// 是否是实现了泛型类型定义
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="genericTypeDefinition">泛型类型定义</param>
        /// <returns>是否实现了泛型类型定义</returns>
        public static bool HasImplementedRawGeneric(this Type type, Type genericTypeDefinition)
        {
            if (type == null)
                throw new ArgumentNullException(nameof(type));

            if (genericTypeDefinition == null)
                throw new ArgumentNullException(nameof(genericTypeDefinition));

            // The interface list is searched only when the definition is an interface.
            // GetInterfaces includes inherited interfaces, so List<int> checked against
            // IEnumerable<> returns here.
            if (genericTypeDefinition.IsInterface && type.GetInterfaces().Any(t => IsGenericTypeDefinition(t, genericTypeDefinition)))
                return true;

            Type cur = type;

            // Starts with the type itself, then follows BaseType up to object. A class deriving
            // from Dictionary<string,int> therefore matches Dictionary<,>.
            do
            {
                if (IsGenericTypeDefinition(cur, genericTypeDefinition))
                    return true;

                cur = cur.BaseType;
            } while (cur != null);
            return false;
        }
        #endregion
    }
}
