using System;

using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommBiz
{
	/// <summary>
	/// ResponseEventArgs 响应事件参数定义
	/// </summary>
	public class ResponseEventArgs : EventArgs
    {
        #region 成员变量定义
		/// <summary>
		/// 服务器类型
		/// </summary>
        private ServerType m_ServerType;

		/// <summary>
		/// 功能号
		/// </summary>
		private int m_FunCode;

		/// <summary>
		/// 数据
		/// </summary>
		private object m_Data;
        #endregion
        #region 属性
		/// <summary>
		/// 服务器类型
		/// </summary>
        public ServerType ServerType
		{
			// This value is fixed for the lifetime of the arguments.
			get
			{
				return m_ServerType;
			}
		}

		/// <summary>
		/// 功能号
		/// </summary>
		public int FunCode
		{
			get
			{
				return m_FunCode;
			}
			set
			{
				m_FunCode = value;
			}
		}

		/// <summary>
		/// 返回数据
		/// </summary>
		public object Data
		{
			get
			{
				return m_Data;
			}
			set
			{
				m_Data = value;
			}
		}
        #endregion
        #region 构造函数
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="serverType">服务器类型</param>
		/// <param name="funcode">功能号</param>
		/// <param name="data">数据</param>
		public ResponseEventArgs( ServerType serverType, int funcode, object data )
		{
			// The server type is set only here, since its property has no setter, while the
			// function code and data can be replaced later.
			m_ServerType = serverType;
			m_FunCode = funcode;
			m_Data = data;
		}
        #endregion


    }
}
