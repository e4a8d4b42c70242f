using System;
using System.Text;

namespace com.bribevex.Common
{
    /// <summary>
    /// Encrypts level files: XORs the UTF-8 bytes with a fixed key byte by byte, then converts to Base64.
    /// The inverse of EncryptDecipherTool_Decrypt.
    /// </summary>
    public static class EncryptDecipherTool_Encrypt
    {
        public const string Key = "bribevex.idiom";

        public static string OnEncryption(string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            byte[] key = Encoding.UTF8.GetBytes(Key);
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] ^= key[i % key.Length];
            }
            return Convert.ToBase64String(bytes);
        }
    }
}
