/*
 * Holds text in a read-only SecureString and returns it as an ordinary string on request. Each
 * read copies the text into an unmanaged BSTR, reads a managed string from it, then zeroes and
 * frees the BSTR. The static overloads do the same for a SecureString or a SensitiveString,
 * optionally disposing the source afterwards.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 敏感的字符串类 
    /// <remarks>
    /// 避免字符串缓冲区保存敏感字符串，类型析构时即清除字符串内存
    /// </remarks>
    /// </summary>
    public sealed class SensitiveString : IDisposable
    {
        #region Private Members
        
        private SecureString m_Secure;
        #endregion

        #region Public Methods

        public static string ReleaseString(SecureString secure)
        {
            return ReleaseString(secure, false);
        }

        public static string ReleaseString(SecureString secure, bool dispose)
        {
            // The unmanaged copy is zeroed before it is freed; only the returned managed string
            // still holds the text.
            IntPtr unicode = System.Runtime.InteropServices.Marshal.SecureStringToBSTR(secure);
            string str = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(unicode);
            System.Runtime.InteropServices.Marshal.ZeroFreeBSTR(unicode);
            if (dispose)
            {
                // With dispose true, the caller must not use secure after this call.
                secure.Dispose();
            }
            return str;
        }

        /// <summary>
        /// Null gives null, so an empty password box reads as empty. With dispose true, the given
        /// SensitiveString is disposed after reading.
        /// </summary>
        public static string ReleaseString(SensitiveString sensitive, bool dispose)
        {
            if (sensitive == null)
            {
                return null;
            }
            string str = sensitive.ReleaseString();
            if (dispose)
            {
                sensitive.Dispose();
            }
            return str;
        }
        #endregion

        #region Public Operator

        public SensitiveString(string content)
        {
            // Both null and empty throw, so an empty string can never be wrapped.
            if (string.IsNullOrEmpty(content))
            {
                throw new ArgumentNullException("content");
            }
            m_Secure = new SecureString();
            foreach (char c in content)
            {
                m_Secure.AppendChar(c);
            }
            // Read-only from here, so the stored text cannot change after construction.
            m_Secure.MakeReadOnly();
        }
        
        /// <summary>
        /// Returns a new string on each call and can be called repeatedly until Dispose. After
        /// Dispose, the SecureString throws ObjectDisposedException.
        /// </summary>
        public string ReleaseString()
        {
            IntPtr unicode = System.Runtime.InteropServices.Marshal.SecureStringToBSTR(m_Secure);
            string str = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(unicode);
            System.Runtime.InteropServices.Marshal.ZeroFreeBSTR(unicode);
            return str;
        }

        public void Dispose()
        {
            m_Secure.Dispose();
        }
        #endregion
    }
}
