/*
 * Hashes text with MD5 over its UTF-8 bytes and returns 32 upper-case hex characters.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace ZalviRo.Utils
{
    /// <summary>
    /// 通用方法
    /// </summary>
    public class Util
    {
        /// <summary>
        /// 密码加密(MD5，大写十六进制)
        /// </summary>
        public static string Encrypt(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                // BitConverter gives pairs such as "AB-01", and removing the dashes yields "AB01".
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "");
            }
        }
    }
}
