using System;
using System.Text;

namespace ClsLib.Utility
{
    /// <summary>
    /// 编码处理
    /// </summary>
    public class CipherUtility
    {
        /// <summary>
        /// 字符串的UTF-8字节转为Base64
        /// </summary>
        /// <param name="s">原字符串</param>
        /// <returns></returns>
        public static string Base64EncodeString(string s)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(s));
        }
    }
}
