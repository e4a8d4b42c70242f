using System;
using System.Text;

namespace com.bribevex.Common
{
    /// <summary>
    /// Decrypts level files: Base64-decodes, XORs each byte with EncryptDecipherTool_Encrypt.Key, reads it as UTF-8.
    /// </summary>
    public static class EncryptDecipherTool_Decrypt
    {
        public static string OnDecrypt(string text)
        {
            byte[] bytes = Convert.FromBase64String(text.Trim());
            byte[] key = Encoding.UTF8.GetBytes(EncryptDecipherTool_Encrypt.Key);
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] ^= key[i % key.Length];
            }
            return Encoding.UTF8.GetString(bytes);
        }
    }
}
