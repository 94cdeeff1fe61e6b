/*
 * The bars and the latest reply time are shared state, both guarded by syncRoot. The first managed
 * bar hooks LinkerManager.Response and starts the timer, and the last one unmanaged undoes both,
 * so ticks and replies are only handled while some bar is managed. A reply counts only when it
 * carries the rolling news function code and no mark. Its lines go to every bar that is not
 * disposed, marshalled onto the bar's own thread when needed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Data.CommResponse;

namespace Zalrilia.Apis.Information
{
    /// <summary>
    /// 滚动新闻管理: asks the servers for the rolling news, at once and then each minute from the
    /// last reply's time, and gives the news to the managed news bars. A news clicked on a bar
    /// raises OpenUrl with the news' address.
    /// </summary>
    public static class NewsManager
    {
        /// <summary>
        /// Count of news lines asked for in every request; it is the second argument of
        /// RequestRollingNews.
        /// </summary>
        private const int NewsLength = 20;
        private static readonly List<RollingNewsBar> bars = new List<RollingNewsBar>();
        private static readonly Timer timer = new Timer();
        private static readonly object syncRoot = new object();
        /// <summary>
        /// Latest SendDate seen in an accepted reply. Until the first reply it is MinValue, so a
        /// tick before then asks from the same start as Manage does.
        /// </summary>
        private static DateTime lastResponse = DateTime.MinValue;

        public static event EventHandler<UriEventArgs> OpenUrl;

        static NewsManager()
        {
            // 60000 ms, so the timer asks once a minute.
            timer.Interval = 60000;
            timer.Tick += new EventHandler(timer_Tick);
        }

        /// <summary>
        /// 管理新闻条
        /// </summary>
        public static void Manage(RollingNewsBar bar)
        {
            lock (syncRoot)
            {
                // A bar managed twice is ignored here, so its NewsClick handler is attached only
                // once.
                if (bars.Contains(bar))
                {
                    return;
                }
                bars.Add(bar);
            }
            bar.NewsClick += new EventHandler<NewsLineEventArgs>(bar_NewsClick);
            // Only the first bar hooks Response and starts the timer; later bars share both.
            if (bars.Count == 1)
            {
                LinkerManager.Response += new EventHandler<ResponseEventArgs>(LinkerManager_Response);
                timer.Start();
            }
            // Every newly managed bar causes a request from MinValue rather than from
            // lastResponse, and the reply is given to all managed bars.
            LinkerManager.RequestRollingNews(DateTime.MinValue, NewsLength);
        }

        /// <summary>
        /// 不再管理新闻条
        /// </summary>
        public static void Unmanage(RollingNewsBar bar)
        {
            lock (syncRoot)
            {
                // Remove returns false for a bar that is not managed, which leaves the handlers
                // and the timer untouched.
                if (!bars.Remove(bar))
                {
                    return;
                }
            }
            bar.NewsClick -= new EventHandler<NewsLineEventArgs>(bar_NewsClick);
            // Once no bar remains, the timer and the Response hook are dropped; the next Manage
            // call attaches them again.
            if (bars.Count == 0)
            {
                timer.Stop();
                LinkerManager.Response -= new EventHandler<ResponseEventArgs>(LinkerManager_Response);
            }
        }

        private static void timer_Tick(object sender, EventArgs e)
        {
            RequestNews();
        }

        private static void RequestNews()
        {
            DateTime last;
            lock (syncRoot)
            {
                last = lastResponse;
            }
            LinkerManager.RequestRollingNews(last, NewsLength);
        }

        private static void LinkerManager_Response(object sender, ResponseEventArgs e)
        {
            // The member comments come back under the same function with their mark; the
            // rolling news has none.
            NewsResponseData data = e.Data as NewsResponseData;
            RollingNewsBar[] managed;
            // Replies for other functions, replies of another data type, and marked replies
            // (member comments) leave lastResponse and the bars unchanged.
            if (e.FunCode != (int)AppFunction.RollingNews || data == null || !string.IsNullOrEmpty(data.Mark))
            {
                return;
            }
            lock (syncRoot)
            {
                // lastResponse only moves forward: a reply arriving late with an older SendDate
                // does not pull the next request's start back.
                if (data.SendDate > lastResponse)
                {
                    lastResponse = data.SendDate;
                }
                // The snapshot is copied under the lock so the loop runs without holding it while
                // Manage or Unmanage change the list.
                managed = bars.ToArray();
            }
            foreach (RollingNewsBar bar in managed)
            {
                if (bar.IsDisposed)
                {
                    continue;
                }
                // A bar with a handle on another thread gets the lines through BeginInvoke, which
                // does not wait. Otherwise AddNews runs at once on the calling thread.
                if (bar.IsHandleCreated && bar.InvokeRequired)
                {
                    bar.BeginInvoke(new MethodInvoker(delegate { bar.AddNews(data.List); }));
                }
                else
                {
                    bar.AddNews(data.List);
                }
            }
        }

        private static void bar_NewsClick(object sender, NewsLineEventArgs e)
        {
            // When there is no address for the news, or no OpenUrl subscriber, the click does
            // nothing.
            Uri url = NewsRelevanceExpress.GetNewsUrlById(e.NewsLine.Category, e.NewsLine.Id);
            if (url != null && OpenUrl != null)
            {
                OpenUrl(sender, new UriEventArgs(url));
            }
        }
    }
}
