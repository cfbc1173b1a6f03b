/*
 * Byte-sequence helpers: a plain sub-sequence search over any IList<byte>, and a range copy that
 * uses Array.Copy when the list is really a byte array and indexes element by element otherwise.
 * The one-argument IndexOf hands the whole list to the ranged overload. Neither method keeps any
 * state.
 */
using System;
using System.Collections.Generic;

namespace Allevia.Extensions
{
    public static class BinaryExtensions
    {
        /// <summary>
        /// 查找子序列在源序列中的位置。
        /// </summary>
        /// <param name="source">源序列。</param>
        /// <param name="mark">要查找的子序列。</param>
        /// <returns>子序列在源序列中的位置。</returns>
        public static int IndexOf(this IList<byte> source, byte[] mark)
        {
            return source.IndexOf(0, source.Count, mark);
        }
        /// <summary>
        /// 查找子序列在源序列中的位置。
        /// </summary>
        /// <param name="source">源序列。</param>
        /// <param name="offset">源序列开始查找位置。</param>
        /// <param name="length">源序列查找的长度。</param>
        /// <param name="mark">要查找的子序列。</param>
        /// <returns>子序列在源序列中的位置。</returns>
        public static int IndexOf(this IList<byte> source, int offset, int length, byte[] mark)
        {
            // An empty mark is rejected with ArgumentNullException, the same as a null one.
            if (mark == null || mark.Length == 0)
                throw new ArgumentNullException(nameof(mark));
            // A null source, or one shorter than the mark, gives -1 and is never searched.
            if (source == null || source.Count < mark.Length)
                return -1;
            int max = source.Count;
            // The window end is clamped to the list length; e.g. Count 10, offset 4, length 20
            // gives max 10.
            if (offset + length < max)
                max = offset + length;
            // The last start tried is max - mark.Length, so the mark always fits in the window;
            // e.g. max 10 and a 3-byte mark try i up to 7.
            for (int i = offset; i <= max - mark.Length; i++)
            {
                bool found = true;
                // Once any byte differs, found stays false for this start position.
                for (int j = 0; j < mark.Length; j++)
                {
                    if (source[i + j] != mark[j])
                        found = false;
                }
                if (found)
                {
                    // The lowest matching start index wins.
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// 克隆指定的数据段。
        /// </summary>
        /// <param name="source">数据。</param>
        /// <param name="offset">起始位置。</param>
        /// <param name="length">长度。</param>
        /// <returns>部分数据。</returns>
        public static byte[] CloneRange(this IList<byte> source, int offset, int length)
        {
            // Array.Copy throws on an out-of-range offset or length; other lists throw from their
            // indexer at the first bad position.
            if (source is byte[] data)
            {
                var ret = new byte[length];
                // A zero length returns an empty array and copies nothing.
                if (length > 0)
                {
                    Array.Copy(data, offset, ret, 0, length);
                }
                return ret;
            }
            else
            {
                var ret = new byte[length];
                for (int i = 0; i < length; i++)
                {
                    ret[i] = source[offset + i];
                }
                return ret;
            }
        }
    }
}
