using System;

namespace Zalrilia.Apis.Handle
{
    /// <summary>
    /// 管道命令事件参数
    /// </summary>
    public class PipeCommandEventArgs : EventArgs
    {
        private TradeNamedPipeCommand m_Command;
        private object m_Tag;

        public PipeCommandEventArgs(TradeNamedPipeCommand command, object tag)
        {
            m_Command = command;
            m_Tag = tag;
        }

        /// <summary>
        /// 命令
        /// </summary>
        public TradeNamedPipeCommand Command
        {
            get { return m_Command; }
        }

        /// <summary>
        /// 命令的参数: ShowForm 为 Rectangle, OpenGoods 为 QuoteGoods (找不到商品时为 null)
        /// </summary>
        public object Tag
        {
            get { return m_Tag; }
        }
    }
}
