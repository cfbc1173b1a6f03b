/*
 * Turns values into bytes and back. Strings are encoded directly with Encoding, and other values
 * go through JsonHelper with the same encoding.
 */
using System.Text;

namespace Allevia.Serializer
{
    /// <summary>
    /// Json 数据序列化程序。
    /// </summary>
    public class JsonDataSerializer : IDataSerializer
    {
        public Encoding Encoding { get; set; } = Encoding.UTF8;

        public byte[] Serialize<T>(T data)
        {
            // A string is written as raw encoded text, not as a quoted JSON string.
            var value = data as string;
            if (value != null)
            {
                return this.Serialize(value);
            }
            return JsonHelper.Serialize(data, this.Encoding);
        }

        public byte[] Serialize(string data)
        {
            return this.Encoding.GetBytes(data);
        }

        public T Deserialize<T>(byte[] data)
        {
            return JsonHelper.Deserialize<T>(data, this.Encoding);
        }
    }

}
