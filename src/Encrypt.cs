using System;
using System.Security.Cryptography;
using System.Text;

namespace CommonLib
{
    public class Encrypt
    {
        /// <summary>
        /// Decrypts upper-case hex DES-CBC cipher text. Key and IV are the ASCII bytes of the first
        /// 8 characters of the upper-case hex MD5 of sKey. Bad input throws.
        /// </summary>
        public static string md5Decrypt(string Text, string sKey)
        {
            byte[] inputByteArray = Convert.FromHexString(Text);
            byte[] key = Encoding.ASCII.GetBytes(Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(sKey))).Substring(0, 8));
            using (DES des = DES.Create())
            {
                des.Key = key;
                des.IV = key;
                using (ICryptoTransform decryptor = des.CreateDecryptor())
                {
                    return Encoding.Default.GetString(decryptor.TransformFinalBlock(inputByteArray, 0, inputByteArray.Length));
                }
            }
        }
    }
}
