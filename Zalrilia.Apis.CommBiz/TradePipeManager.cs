using System;
using System.Drawing;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Handle;
using Zalrilia.Diagnostics;

namespace Zalrilia.Apis.CommBiz
{
    /// <summary>
    /// 与交易程序通讯的命名管道
    /// <remarks>
    /// 交易程序连上管道后每行发一条命令: "ShowForm x,y,宽,高" 或 "OpenGoods 交易所代码,商品代码"
    /// </remarks>
    /// </summary>
    public static class TradePipeManager
    {
        /// <summary>
        /// 管道名
        /// </summary>
        private const string PipeName = "ZalriliaApisTradePipe";

        private static Thread m_Thread = null;

        /// <summary>
        /// 收到交易程序的命令
        /// </summary>
        public static event EventHandler<PipeCommandEventArgs> Received;

        /// <summary>
        /// 启动管道服务, 已启动时不再启动
        /// </summary>
        public static void Start()
        {
            if (m_Thread != null)
            {
                return;
            }
            m_Thread = new Thread(Listen);
            m_Thread.IsBackground = true;
            m_Thread.Name = "TradePipe";
            m_Thread.Start();
        }

        private static void Listen()
        {
            while (m_Thread == Thread.CurrentThread)
            {
                try
                {
                    using (NamedPipeServerStream server = new NamedPipeServerStream(PipeName, PipeDirection.In, 1))
                    {
                        server.WaitForConnection();
                        StreamReader reader = new StreamReader(server, Encoding.UTF8);
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            DoCommand(line);
                        }
                    }
                }
                catch (Exception ex)
                {
                    AddinConsole.FileLog.Write(ex);
                }
            }
        }

        /// <summary>
        /// 解析一行命令并通知
        /// </summary>
        private static void DoCommand(string line)
        {
            string[] parts = line.Trim().Split(new char[] { ' ' }, 2);
            TradeNamedPipeCommand command;
            if (!Enum.TryParse(parts[0], out command) || !Enum.IsDefined(typeof(TradeNamedPipeCommand), command))
            {
                AddinConsole.FileLog.Write("未知的管道命令: " + line);
                return;
            }
            string[] args = parts.Length > 1 ? parts[1].Split(',') : new string[0];
            object tag = null;
            switch (command)
            {
                case TradeNamedPipeCommand.ShowForm:
                    if (args.Length != 4)
                    {
                        AddinConsole.FileLog.Write("管道命令参数错误: " + line);
                        return;
                    }
                    tag = new Rectangle(int.Parse(args[0]), int.Parse(args[1]), int.Parse(args[2]), int.Parse(args[3]));
                    break;
                case TradeNamedPipeCommand.OpenGoods:
                    if (args.Length == 2)
                    {
                        tag = QuoteCategoryManager.FindGoods(args[0].Trim(), args[1].Trim());
                    }
                    break;
            }
            EventHandler<PipeCommandEventArgs> received = Received;
            if (received != null)
            {
                received(null, new PipeCommandEventArgs(command, tag));
            }
        }
    }
}
