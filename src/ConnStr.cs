/*
 * Stores a connection string as given and returns it decrypted with a fixed key, or an empty
 * string if decryption throws.
 */
using System.Security.Cryptography;
using System.Web;


namespace CommonLib
{
    public class ConnStr
    {
        public static string connStr { get { try { return CommonLib.Encrypt.md5Decrypt(_connStr, "YOUR_DECRYPT_KEY"); } catch { return ""; } } set { _connStr = value; } }
        static string _connStr;
    }
}
