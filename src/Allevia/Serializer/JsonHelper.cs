/*
 * Converts values to and from JSON bytes with System.Text.Json default options; the data goes
 * through a string so that the caller picks the encoding, which must be the same on both sides.
 */
using System.Text;
using System.Text.Json;

namespace Allevia.Serializer
{
    /// <summary>
    /// Json 帮助类。
    /// </summary>
    public static class JsonHelper
    {
        /// <summary>
        /// 序列化为指定编码的Json数据。
        /// </summary>
        public static byte[] Serialize<T>(T data, Encoding encoding)
        {
            return encoding.GetBytes(JsonSerializer.Serialize(data));
        }

        /// <summary>
        /// 从指定编码的Json数据反序列化。
        /// </summary>
        public static T Deserialize<T>(byte[] data, Encoding encoding)
        {
            return JsonSerializer.Deserialize<T>(encoding.GetString(data));
        }
    }
}
