/*
 * Checks the AES and DES implementations through the shared IHnSecurity interface: string and byte
 * round trips, keys of any length, use of an IV, failure on a wrong key and rejection of empty
 * input.
 */
using System.Security.Cryptography;
using System.Text;
using Allevia.Security;

namespace Allevia.Tests;

public class SecurityTests
{
    static readonly IHnSecurity[] Securities = [new HnAesSecurity(), new HnDesSecurity()];

    [Fact]
    public void Aes_encrypts_and_decrypts_a_text()
    {
        IHnSecurity security = new HnAesSecurity();
        var cipher = security.Encrypt("你好，Allevia", "key");
        Assert.NotEqual("你好，Allevia", cipher);
        Assert.Equal("你好，Allevia", security.Decrypt(cipher, "key"));
    }

    [Fact]
    public void Both_round_trip_with_and_without_an_iv_and_as_bytes()
    {
        foreach (var security in Securities)
        {
            Assert.Equal("text", security.Decrypt(security.Encrypt("text", "key", "iv"), "key", "iv"));
            // Giving an IV must change the ciphertext compared with the call that leaves it out.
            Assert.NotEqual(security.Encrypt("text", "key", "iv"), security.Encrypt("text", "key"));
            var data = Encoding.UTF8.GetBytes("bytes");
            var key = Encoding.UTF8.GetBytes("a key of any length");
            Assert.Equal(data, security.Decrypt(security.Encrypt(data, key), key));
            var longKey = "0123456789abcdef0123456789abcdef";
            // For this 32-character key the string overload equals encrypting the UTF-8 bytes and
            // Base64-encoding the result.
            Assert.Equal(security.Encrypt("text", longKey), Convert.ToBase64String(security.Encrypt(Encoding.UTF8.GetBytes("text"), Encoding.UTF8.GetBytes(longKey))));
        }
    }

    [Fact]
    public void Both_fail_with_a_wrong_key_and_reject_empty_input()
    {
        foreach (var security in Securities)
        {
            var cipher = security.Encrypt("secret text", "key");
            // Decrypting with another key must throw, and ThrowsAny accepts any
            // CryptographicException subtype.
            Assert.ThrowsAny<CryptographicException>(() => security.Decrypt(cipher, "other"));
            Assert.Throws<ArgumentNullException>(() => security.Encrypt("", "key"));
            // An empty text or key throws ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => security.Encrypt("text", ""));
            Assert.Throws<ArgumentNullException>(() => security.Decrypt(Array.Empty<byte>(), new byte[] { 1 }));
        }
    }
}
