/*
 * Declares wrapper interfaces whose default members forward every collection operation to the
 * exposed Collection, so an implementing type only supplies that property. Default interface
 * members are not inherited by the class, so callers reach Count, Add and the rest only through an
 * ICollection<T> or IReadOnlyCollection<T> reference.
 */
namespace System.Collections.Generic;

/// <summary>
/// ICollection的包装器接口
/// </summary>
/// <typeparam name="TCollection">指定 ICollection 类型</typeparam>
/// <typeparam name="T">指定元素类型</typeparam>
public interface ICollectionWrapper<out TCollection, T> : ICollection<T> where TCollection : ICollection<T>
{
    /// <summary>
    /// 原集合对象
    /// </summary>
    TCollection Collection { get; }

    /// <summary>
    /// Each member reads through Collection on every call, so the wrapper shows later changes to
    /// the wrapped collection rather than a snapshot.
    /// </summary>
    int ICollection<T>.Count => Collection.Count;

    bool ICollection<T>.IsReadOnly => Collection.IsReadOnly;

    void ICollection<T>.Add(T item) => Collection.Add(item);

    void ICollection<T>.Clear() => Collection.Clear();

    bool ICollection<T>.Contains(T item) => Collection.Contains(item);

    void ICollection<T>.CopyTo(T[] array, int arrayIndex) => Collection.CopyTo(array, arrayIndex);

    bool ICollection<T>.Remove(T item) => Collection.Remove(item);

    IEnumerator<T> IEnumerable<T>.GetEnumerator() => Collection.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => Collection.GetEnumerator();
}

/// <summary>
/// IReadOnlyCollection的包装器接口
/// </summary>
/// <typeparam name="TCollection">指定 IReadOnlyCollection 类型</typeparam>
/// <typeparam name="T">指定元素类型</typeparam>
public interface IReadOnlyCollectionWrapper<out TCollection, T> : IReadOnlyCollection<T> where TCollection : IReadOnlyCollection<T>
{
    /// <summary>
    /// 原集合对象
    /// </summary>
    TCollection Collection { get; }

    int IReadOnlyCollection<T>.Count => Collection.Count;

    IEnumerator<T> IEnumerable<T>.GetEnumerator() => Collection.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => Collection.GetEnumerator();
}
