/*
 * Encrypts strings with DES and returns Base64, using the static sKey as both the key and the IV;
 * Decrypt reverses this. The UTF-8 text becomes padded DES blocks and then Base64, and Decrypt
 * only reads strings made with the same sKey.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace JalviLin.Helper
{
    public class DESEncrypt
    {
        /// <summary>
        /// DES needs an 8-byte key and IV, so this must be exactly eight ASCII characters; any
        /// other length makes setting Key or IV throw.
        /// </summary>
        private static string sKey = "CHANGEME";

        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="pToEncrypt"></param>
        /// <returns></returns>
        public static string Encrypt(string pToEncrypt)
        {
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                byte[] inputByteArray = Encoding.UTF8.GetBytes(pToEncrypt); //把字符串放到byte数组中 


                // ASCII encoding replaces any non-ASCII character with '?', so two different keys
                // can produce the same bytes.
                des.Key = ASCIIEncoding.ASCII.GetBytes(sKey); //建立加密对象的密钥和偏移量 
                des.IV = ASCIIEncoding.ASCII.GetBytes(sKey); //原文使用ASCIIEncoding.ASCII方法的GetBytes方法 
                MemoryStream ms = new MemoryStream(); //使得输入密码必须输入英文文本 
                using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    cs.Write(inputByteArray, 0, inputByteArray.Length);
                    // Writes the last padded block, so the output is a whole number of 8-byte
                    // blocks. For example, 5 input bytes become 8 bytes, or 12 Base64 characters.
                    cs.FlushFinalBlock();
                    cs.Close();
                }
               
                // ToArray still works after closing the CryptoStream has also closed ms.
                string str = Convert.ToBase64String(ms.ToArray());
                ms.Close();
                return str;
            }
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="pToDecrypt"></param>
        /// <returns></returns>
        public static string Decrypt(string pToDecrypt)
        {
            // Null or empty input returns an empty string. Input that is not Base64 throws
            // FormatException, and data made with another key may throw CryptographicException at
            // FlushFinalBlock.
            if (string.IsNullOrEmpty(pToDecrypt))
            {
                return string.Empty;
            }
            byte[] inputByteArray = Convert.FromBase64String(pToDecrypt);

            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                des.Key = ASCIIEncoding.ASCII.GetBytes(sKey);
                des.IV = ASCIIEncoding.ASCII.GetBytes(sKey);
                MemoryStream ms = new MemoryStream();
                using (CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write))
                {
                    cs.Write(inputByteArray, 0, inputByteArray.Length);
                    cs.FlushFinalBlock();
                    cs.Close();
                }
                string str = Encoding.UTF8.GetString(ms.ToArray());
                ms.Close();
                return str;
            }
        }
    }
}
