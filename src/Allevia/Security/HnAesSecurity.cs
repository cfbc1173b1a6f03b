/*
 * Encrypts and decrypts with AES in CBC mode with PKCS7 padding. The string overloads encode text
 * with the Encoding property and carry ciphertext as Base64. Before use, a key of 16 or 32 bytes
 * is kept, and any other length is replaced by its 16-byte MD5 hash. An IV of 16 bytes is kept,
 * any other is hashed the same way, and a missing IV falls back to a built-in default string. The
 * string overloads normalize once and the byte overloads normalize again, which leaves lengths
 * that are already valid unchanged.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Allevia.Security
{
    /// <summary>
    /// Aes加密解密程序。
    /// </summary>
    public class HnAesSecurity : IHnSecurity
    {
        public Encoding Encoding { get; set; } = Encoding.UTF8;
        public string Decrypt(string text, string key, string? iv = null)
        {
            // An empty string is rejected with ArgumentNullException, the same as null.
            if (string.IsNullOrEmpty(text))
            {
                throw new ArgumentNullException(nameof(text));
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new ArgumentNullException(nameof(key));
            }

            // Text that is not valid Base64 throws FormatException here.
            var data = Convert.FromBase64String(text);
            var rgbKey = GetRgbKey(key);
            var rgbIv = GetRgbIV(iv);
            var result = Decrypt(data, rgbKey, rgbIv);
            // The plain bytes are decoded with Encoding, which must match the one used to encrypt.
            return Encoding.GetString(result);
        }

        public byte[] Decrypt(byte[] data, byte[] key, byte[]? iv = null)
        {
            // Empty data is rejected, so an empty plaintext can't be encrypted through either
            // overload.
            if (data == null || data.Length == 0)
            {
                throw new ArgumentNullException(nameof(data));
            }

            if (key == null || key.Length == 0)
            {
                throw new ArgumentNullException(nameof(key));
            }

            // A fresh Aes instance is made per call. Only the Encoding property lives on this
            // object.
            using (var aesProvider = Aes.Create())
            {
                aesProvider.Mode = CipherMode.CBC;
                aesProvider.Padding = PaddingMode.PKCS7;
                byte[] rgbKey = GetRgbKey(key);
                byte[] rgbIv = GetRgbIV(iv);

                using (var cTransform = aesProvider.CreateDecryptor(rgbKey, rgbIv))
                {
                    // The whole buffer is processed in one step, including padding removal.
                    // Padding that does not check out can throw CryptographicException.
                    return cTransform.TransformFinalBlock(data, 0, data.Length);
                }
            }
        }

        public string Encrypt(string text, string key, string? iv = null)
        {
            if (string.IsNullOrEmpty(text))
            {
                throw new ArgumentNullException(nameof(text));
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new ArgumentNullException(nameof(key));
            }

            var textBytes = Encoding.GetBytes(text);
            var rgbKey = GetRgbKey(key);
            var rgbIv = GetRgbIV(iv);
            // PKCS7 always adds padding, so output rounds up to the next 16-byte block, e.g. 20
            // bytes become 32 and then 44 Base64 characters, and 16 bytes become 32.
            return Convert.ToBase64String(Encrypt(textBytes, rgbKey, rgbIv));
        }

        public byte[] Encrypt(byte[] data, byte[] key, byte[]? iv = null)
        {
            if (data == null || data.Length == 0)
            {
                throw new ArgumentNullException(nameof(data));
            }

            if (key == null || key.Length == 0)
            {
                throw new ArgumentNullException(nameof(key));
            }

            using (var aesProvider = Aes.Create())
            {
                aesProvider.Mode = CipherMode.CBC;
                aesProvider.Padding = PaddingMode.PKCS7;
                byte[] rgbKey = GetRgbKey(key);
                byte[] rgbIv = GetRgbIV(iv);

                using (var cTransform = aesProvider.CreateEncryptor(rgbKey, rgbIv))
                {
                    return cTransform.TransformFinalBlock(data, 0, data.Length);
                }
            }
        }

        private byte[] GetRgbKey(string key)
        {
            return GetRgbKey(Encoding.GetBytes(key));
        }
        private byte[] GetRgbKey(byte[] key)
        {
            // 填充key
            if (key.Length == 16 || key.Length == 32)
            {
                // 16- and 32-byte keys select AES-128 and AES-256. A 24-byte key is hashed like
                // any other length.
                return key;
            }
            // 使用MD5
            using (var md5 = MD5.Create())
            {
                // The MD5 digest is 16 bytes, so every hashed key gives AES-128.
                return md5.ComputeHash(key);
            }
        }
        private static readonly string _defaultIv = ".com.allevia.cloud.";
        private byte[] GetRgbIV(string? iv)
        {
            // A null or empty IV string takes the default path.
            if (string.IsNullOrEmpty(iv))
                return GetRgbIV();
            return GetRgbIV(Encoding.GetBytes(iv));
        }
        private byte[] GetRgbIV(byte[]? iv = null)
        {
            // A null or empty byte IV is replaced by the encoded default string.
            var data = iv == null || iv.Length == 0 ? Encoding.GetBytes(_defaultIv) : iv;
            // 偏移量长度
            if (data.Length == 16)
            {
                // 16 bytes is the AES block size, which the IV must match.
                return data;
            }
            // 使用MD5
            using (var md5 = MD5.Create())
            {
                return md5.ComputeHash(data);
            }
        }
    }
}
