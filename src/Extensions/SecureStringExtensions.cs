/*
 * Converts between plain strings and SecureString. One method builds a SecureString character by
 * character. The other copies it into an unmanaged BSTR and reads that back as a managed string.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;

namespace PlausexCentralInfrastructure.Extensions
{
    public static class SecureStringExtensions
    {
        /// <summary>
        /// Convert a string a SecureString
        /// </summary>
        /// <returns>SecureString</returns>
        public static SecureString ToSecureString(this string Source)
        {
            // Null, empty or whitespace-only input returns null rather than an empty SecureString,
            // so callers must check the result.
            if (String.IsNullOrWhiteSpace(Source))
                return null;
            else
            {
                SecureString Result = new SecureString();
                foreach (char c in Source.ToCharArray())
                    Result.AppendChar(c);
                return Result;
            }
        }
        
        /// <summary>
        /// Convert a SecureString to a string
        /// </summary>
        public static string SecureStringToString(this SecureString value)
        {
            IntPtr valuePtr = IntPtr.Zero;
            try
            {
                valuePtr = Marshal.SecureStringToBSTR(value);
                return Marshal.PtrToStringBSTR(valuePtr);
            }
            finally
            {
                // The finally block releases the unmanaged BSTR copy even when reading it back
                // throws.
                Marshal.FreeBSTR(valuePtr);
            }
        }
    }
}
