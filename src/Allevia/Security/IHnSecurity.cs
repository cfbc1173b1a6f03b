namespace Allevia.Security
{
    /// <summary>
    /// 加密解密程序。
    /// </summary>
    public interface IHnSecurity
    {
        /// <summary>
        /// 解密Base64格式的密文。
        /// </summary>
        string Decrypt(string text, string key, string? iv = null);

        /// <summary>
        /// 解密数据。
        /// </summary>
        byte[] Decrypt(byte[] data, byte[] key, byte[]? iv = null);

        /// <summary>
        /// 加密文本，返回Base64格式的密文。
        /// </summary>
        string Encrypt(string text, string key, string? iv = null);

        /// <summary>
        /// 加密数据。
        /// </summary>
        byte[] Encrypt(byte[] data, byte[] key, byte[]? iv = null);
    }
}
