/*
 * Checks that DESEncrypt turns text, including non-ASCII text, into Base64 that differs from the
 * input and decrypts back to it.
 */
using JalviLin.Helper;
using System;
using Xunit;

namespace JalviLin.Tests
{
    public class DESEncryptTests
    {
        [Fact]
        public void EncryptGivesBase64ThatDecryptsBack()
        {
            foreach (string text in new[] { "hello 123", "间隔 100毫秒" })
            {
                string secret = DESEncrypt.Encrypt(text);
                Assert.NotEqual(text, secret);
                // Throws a FormatException, and so fails the test, if the ciphertext is not valid
                // Base64.
                Convert.FromBase64String(secret);
                Assert.Equal(text, DESEncrypt.Decrypt(secret));
            }
            // Empty and null input both decrypt to an empty string instead of throwing.
            Assert.Equal("", DESEncrypt.Decrypt(""));
            Assert.Equal("", DESEncrypt.Decrypt(null));
        }
    }
}
