namespace Allevia.Serializer
{
    /// <summary>
    /// 数据序列化程序。
    /// </summary>
    public interface IDataSerializer
    {
        /// <summary>
        /// 序列化数据。
        /// </summary>
        byte[] Serialize<T>(T data);

        /// <summary>
        /// 反序列化数据。
        /// </summary>
        T Deserialize<T>(byte[] data);
    }
}
