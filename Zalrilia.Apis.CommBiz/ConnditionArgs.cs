/*
 * Event arguments that carry an integer return code and a raw byte payload to event handlers. The
 * constructor fills both, and both stay writable afterwards.
 */
using System;

namespace Zalrilia.Apis.CommBiz
{
	/// <summary>
	/// ConnditionArgs 事件参数定义
	/// </summary>
	public class ConnditionArgs : EventArgs
	{
		#region 成员变量定义

        private int m_Code;
        private byte[] m_byteData;
		#endregion
		#region 属性

		/// <summary>
		/// 返回代码
		/// </summary>
		public int Code
		{
			get
			{
				return m_Code;
			}

			set
			{
				m_Code = value;
			}
		}

        public byte[] ByteData
        {
            get
            {
                return m_byteData;
            }
            set
            {
                m_byteData = value;
            }
        }
		#endregion
		#region 构造函数

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="code">返回代码</param>
		/// <param name="bytes">数据</param>
		public ConnditionArgs(int code, byte[] bytes)
		{
			Code = code;
            // The array reference is stored as given, not copied, so later changes by the caller
            // show through ByteData. Null is accepted.
            ByteData = bytes;
		}

		#endregion
	}
}
