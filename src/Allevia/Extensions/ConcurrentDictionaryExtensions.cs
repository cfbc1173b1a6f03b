/*
 * Adds a get-or-add to ConcurrentDictionary. It first reads without a lock and takes a lock on the
 * dictionary instance only when the key is missing.
 */
using System;
using System.Collections.Concurrent;

namespace Allevia.Extensions
{
    public static class ConcurrentDictionaryExtensions
    {
        /// <summary>
        /// 通过特定的键获取数据项或创建数据项，并且加入线程同步锁逻辑。
        /// </summary>
        /// <typeparam name="TKey">键的类型。</typeparam>
        /// <typeparam name="TValue">数据项的类型。</typeparam>
        /// <param name="dic">键值存储器。</param>
        /// <param name="key">数据项的键。</param>
        /// <param name="valueFactory">创建数据项的委托。</param>
        /// <returns>获取的数据项或创建后的数据项。</returns>
        public static TValue GetOrAddForSafe<TKey, TValue>(this ConcurrentDictionary<TKey, TValue> dic, TKey key, Func<TKey, TValue> valueFactory)
        {
            if (dic == null)
                throw new ArgumentNullException(nameof(dic));

            // Fast path: an existing key is returned without locking and without calling the
            // factory.
            if (dic.TryGetValue(key, out var item))
            {
                return item;
            }
            // GetOrAdd alone can run the factory on several threads at once. Callers that all come
            // through this method are serialized here, so for them the factory runs at most once
            // per key.
            lock (dic)
            {
                return dic.GetOrAdd(key, valueFactory);
            }
        }
    }
}
