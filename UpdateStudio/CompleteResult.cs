/*
 * Holds the outcome of an operation as a success flag and an optional exception, both set once by
 * the constructor and exposed only through getters.
 */
namespace UpdateStudio
{
    using System;

    public class CompleteResult
    {
        private Exception m_Exception;
        private bool m_Success;

        /// <summary>
        /// Both arguments are stored as given, with no checks.
        /// </summary>
        public CompleteResult(bool success, Exception ex)
        {
            this.m_Success = success;
            this.m_Exception = ex;
        }

        public Exception Exception
        {
            get
            {
                return this.m_Exception;
            }
        }

        public bool IsSuccessfull
        {
            get
            {
                return this.m_Success;
            }
        }
    }
}
