/*
 * Exposes a dictionary through wrapper interfaces whose default interface members forward the
 * dictionary-specific calls to the wrapped instance. That instance is available as Dictionary and
 * also as the collection wrapper's Collection. The two classes only capture the dictionary from
 * their primary constructor and supply Dictionary, while all forwarding lives in the interfaces.
 * These members are explicit implementations, so they are reachable only through an
 * interface-typed reference.
 */
using System.Diagnostics.CodeAnalysis;

namespace System.Collections.Generic;

/// <summary>
/// IDictionary的包装器接口
/// </summary>
/// <typeparam name="TDictionary">指定 IDictionary 类型</typeparam>
/// <typeparam name="TKey">指定 Key 类型</typeparam>
/// <typeparam name="TValue">指定 Value 类型</typeparam>
public interface IDictionaryWrapper<out TDictionary, TKey, TValue> : ICollectionWrapper<TDictionary, KeyValuePair<TKey, TValue>>, IDictionary < TKey, TValue > where TDictionary : IDictionary<TKey, TValue>
{
    /// <summary>
    /// 原字典对象
    /// </summary>
    TDictionary Dictionary { get; }

    /// <inheritdoc cref="ICollectionWrapper{TCollection, T}.Collection"/>
    TDictionary ICollectionWrapper<TDictionary, KeyValuePair<TKey, TValue>>.Collection => Dictionary;

    /// <summary>
    /// Reads and writes go straight to the wrapped dictionary, so a missing key behaves exactly as
    /// it does there.
    /// </summary>
    TValue IDictionary<TKey, TValue>.this[TKey key] { get => Dictionary[key]; set => Dictionary[key] = value; }

    /// <summary>
    /// Whatever object the wrapped dictionary returns for Keys is passed on unchanged; Values works
    /// the same way.
    /// </summary>
    ICollection<TKey> IDictionary<TKey, TValue>.Keys => Dictionary.Keys;

    ICollection<TValue> IDictionary<TKey, TValue>.Values => Dictionary.Values;

    void IDictionary<TKey, TValue>.Add(TKey key, TValue value) => Dictionary.Add(key, value);

    bool IDictionary<TKey, TValue>.ContainsKey(TKey key) => Dictionary.ContainsKey(key);

    bool IDictionary<TKey, TValue>.Remove(TKey key) => Dictionary.Remove(key);

    /// <summary>
    /// The out value comes straight from the wrapped call; as MaybeNullWhen(false) says, use it
    /// only when true is returned.
    /// </summary>
    bool IDictionary<TKey, TValue>.TryGetValue(TKey key, [MaybeNullWhen(false)] out TValue value) => Dictionary.TryGetValue(key, out value);

}

/// <summary>
/// IDictionary的包装器实现
/// </summary>
public class DictionaryWrapper<TDictionary, TKey, TValue>(TDictionary dictionary) : IDictionaryWrapper<TDictionary, TKey, TValue> where TDictionary : IDictionary<TKey, TValue>
{
    /// <summary>
    /// Returns the captured constructor argument, so every forwarded call acts on what was passed
    /// at construction.
    /// </summary>
    TDictionary IDictionaryWrapper<TDictionary, TKey, TValue>.Dictionary => dictionary;
}

/// <summary>
/// IReadOnlyDictionary的包装器接口
/// </summary>
/// <typeparam name="TDictionary">指定 IReadOnlyDictionary 类型</typeparam>
/// <typeparam name="TKey">指定 Key 类型</typeparam>
/// <typeparam name="TValue">指定 Value 类型</typeparam>
public interface IReadOnlyDictionaryWrapper<out TDictionary, TKey, TValue> : IReadOnlyCollectionWrapper<TDictionary, KeyValuePair<TKey, TValue>>, IReadOnlyDictionary<TKey, TValue> where TDictionary : IReadOnlyDictionary<TKey, TValue>
{
    /// <summary>
    /// 原字典对象
    /// </summary>
    TDictionary Dictionary { get; }

    /// <inheritdoc cref="IReadOnlyCollectionWrapper{TCollection, T}.Collection"/>
    TDictionary IReadOnlyCollectionWrapper<TDictionary, KeyValuePair<TKey, TValue>>.Collection => Dictionary;

    /// <summary>
    /// Only the getter is forwarded, so this wrapper offers no way to change the dictionary.
    /// </summary>
    TValue IReadOnlyDictionary<TKey, TValue>.this[TKey key] => Dictionary[key];

    IEnumerable<TKey> IReadOnlyDictionary<TKey, TValue>.Keys => Dictionary.Keys;

    IEnumerable<TValue> IReadOnlyDictionary<TKey, TValue>.Values => Dictionary.Values;

    /// <inheritdoc/>
    bool IReadOnlyDictionary<TKey, TValue>.ContainsKey(TKey key) => Dictionary.ContainsKey(key);

    /// <inheritdoc/>
    bool IReadOnlyDictionary<TKey, TValue>.TryGetValue(TKey key, [MaybeNullWhen(false)] out TValue value) => Dictionary.TryGetValue(key, out value);

}

/// <summary>
/// IReadOnlyDictionary的包装器实现
/// </summary>
public class ReadOnlyDictionaryWrapper<TDictionary, TKey, TValue>(TDictionary dictionary) : IReadOnlyDictionaryWrapper<TDictionary, TKey, TValue> where TDictionary : IReadOnlyDictionary<TKey, TValue>
{
    /// <summary>
    /// Like the writable wrapper, this returns the captured constructor argument.
    /// </summary>
    TDictionary IReadOnlyDictionaryWrapper<TDictionary, TKey, TValue>.Dictionary => dictionary;
}
