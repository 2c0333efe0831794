// STAND-IN for the obfuscator's runtime, which is outside code that can't be had here.
// The library's hidden strings (SQL, column names, formats) live in the obfuscator's string
// store; by the project's rule they are not decoded. This store hands back an empty string for
// every number and decodes nothing, ProtectedStrings.Table is the same store under its other
// name, and the start-up call does nothing. Methods whose text comes from this store therefore
// run to no result (an empty table, false, -1, or the exception they already let through).

namespace uSVNVs19R4snepu6iu
{
    internal static class nIQGA56LiqGy5Vauhq
    {
        internal static string TM1YZaeey(int n)
        {
            return string.Empty;
        }
    }
}

namespace ProtectedStrings
{
    internal static class Table
    {
        internal static string Get(int n)
        {
            return uSVNVs19R4snepu6iu.nIQGA56LiqGy5Vauhq.TM1YZaeey(n);
        }
    }
}

namespace vTTImwcYBIoIpysPCr
{
    internal static class V6JIxhbYYAUYhdXNcc
    {
        internal static void IoURFetzlVihW()
        {
        }
    }
}
