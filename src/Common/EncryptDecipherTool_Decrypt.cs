using System;
using System.Text;

namespace com.bribevex.Common
{
    /// <summary>
    /// 关卡文件解密：Base64 解码，与 EncryptDecipherTool_Encrypt.Key 逐字节异或，按 UTF-8 读出。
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
