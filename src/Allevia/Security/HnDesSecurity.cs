/*
 * Same shape as the AES variant, but with DES in CBC mode and PKCS7 padding. The string overloads
 * use Encoding and Base64, and the byte overloads do the cipher work. Keys and IVs must end up 8
 * bytes long, the DES key and block size. Inputs already 8 bytes long pass through, and anything
 * else goes through GetBytesFor8, which hashes with MD5 and folds the 16-byte digest into 8. A
 * missing IV falls back to a built-in default string. Both overload layers normalize, and an
 * 8-byte result passes straight through the second time.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Allevia.Security
{
    public class HnDesSecurity : IHnSecurity
    {
        public Encoding Encoding { get; set; } = Encoding.UTF8;

        public string Decrypt(string text, string key, string? iv = null)
        {
            if (string.IsNullOrEmpty(text))
            {
                throw new ArgumentNullException(nameof(text));
            }

            // An empty key is rejected as well as a null one.
            if (string.IsNullOrEmpty(key))
            {
                throw new ArgumentNullException(nameof(key));
            }

            // Text that is not valid Base64 throws FormatException here.
            var data = Convert.FromBase64String(text);
            var rgbKey = GetRgbKey(key);
            var rgbIv = GetRgbIV(iv);
            var result = Decrypt(data, rgbKey, rgbIv);
            return Encoding.GetString(result);
        }

        public byte[] Decrypt(byte[] data, byte[] key, byte[]? iv = null)
        {
            // Empty data or key is rejected, so an empty plaintext can't be processed.
            if (data == null || data.Length == 0)
            {
                throw new ArgumentNullException(nameof(data));
            }

            if (key == null || key.Length == 0)
            {
                throw new ArgumentNullException(nameof(key));
            }

            // A new DES instance is made per call and disposed afterwards. The null-forgiving
            // operator only silences the nullable warning.
            using (var desProvider = DES.Create()!)
            {
                desProvider.Mode = CipherMode.CBC;
                desProvider.Padding = PaddingMode.PKCS7;
                byte[] rgbKey = GetRgbKey(key);
                byte[] rgbIv = GetRgbIV(iv);

                using (var cTransform = desProvider.CreateDecryptor(rgbKey, rgbIv))
                {
                    // The ciphertext must be a whole number of 8-byte blocks.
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
            // Padding always adds at least one byte, e.g. 5 bytes become 8 and then 12 Base64
            // characters, and 8 bytes become 16.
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

            using (var desProvider = DES.Create()!)
            {
                desProvider.Mode = CipherMode.CBC;
                desProvider.Padding = PaddingMode.PKCS7;
                byte[] rgbKey = GetRgbKey(key);
                byte[] rgbIv = GetRgbIV(iv);

                using (var cTransform = desProvider.CreateEncryptor(rgbKey, rgbIv))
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
            if (key.Length == 8)
            {
                // DES uses 8-byte keys, so such a key is taken as given.
                return key;
            }
            // 使用MD5
            return GetBytesFor8(key);
        }
        private static readonly string _defaultIv = ".com.allevia.cloud.";
        private byte[] GetRgbIV(string? iv)
        {
            if (string.IsNullOrEmpty(iv))
                return GetRgbIV();
            return GetRgbIV(Encoding.GetBytes(iv));
        }
        private byte[] GetRgbIV(byte[]? iv = null)
        {
            // A null or empty byte IV is replaced by the encoded default string.
            var data = iv == null || iv.Length == 0 ? Encoding.GetBytes(_defaultIv) : iv;
            // 偏移量长度
            if (data.Length == 8)
            {
                // 8 bytes is the DES block size, which the IV must match.
                return data;
            }
            // 使用MD5
            return GetBytesFor8(data);
        }

        private byte[] GetBytesFor8(byte[] data)
        {
            // 使用MD5
            using (var md5 = MD5.Create())
            {
                // The digest is always 16 bytes, whatever the input length, even a single byte.
                var md5Data = md5.ComputeHash(data);

                var ret = new byte[8];
                // 截取前8位
                Array.Copy(md5Data, 0, ret, 0, ret.Length);
                // 剩余部分进行异或运算
                for (int i = 8; i < md5Data.Length; i++)
                {
                    // Since i runs from 8 to 15, i % 8 is i - 8, so ret[k] = md5[k] ^ md5[k+8];
                    // e.g. ret[0] = md5[0] ^ md5[8].
                    ret[i % 8] ^= md5Data[i];
                }
                return ret;
            }
        }
    }
}
