using System;
using System.Text;

namespace com.bribevex.Common
{
    /// <summary>
    /// 关卡文件加密：UTF-8 字节与固定密钥逐字节异或，再转 Base64。
    /// 与 EncryptDecipherTool_Decrypt 互为逆运算。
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
