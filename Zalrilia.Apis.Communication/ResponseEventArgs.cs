/*
 * Carries one link response to handlers: the function code and the RecordSet. Both are set in the
 * constructor and read-only afterwards, and the RecordSet reference is stored as given.
 */
using System;

namespace Zalrilia.Apis.Communication
{
    /// <summary>
    /// 链路请求响应
    /// </summary>
    public class ResponseEventArgs : EventArgs
    {
        private int m_FunctionCode;
        private GarviRel.RecordSet m_RecordSet;

        /// <summary>
        /// 功能号
        /// </summary>
        public int FunctionCode
        {
            get { return m_FunctionCode; }
        }

        /// <summary>
        /// 返回的数据
        /// </summary>
        public GarviRel.RecordSet RecordSet
        {
            get { return m_RecordSet; }
        }

        public ResponseEventArgs(int lFunCode, GarviRel.RecordSet pRs)
        {
            m_FunctionCode = lFunCode;
            m_RecordSet = pRs;
        }
    }
}
