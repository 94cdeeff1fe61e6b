using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using Xunit;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Data.CommResponse;
using Zalrilia.Apis.Information;
using Zalrilia.Apis.InformationNotify;
using Zalrilia.Apis.Windows;

namespace Zalrilia.Tests
{
    /// <summary>
    /// The information jobs: news and F10 pages on the site roots, back and forward, and the
    /// rolling news from the GarviRel stand-in playing Data/Info/GarviRelServer.xml.
    /// </summary>
    public class InfoTests : IDisposable
    {
        public InfoTests()
        {
            ApplicationParamater.InformationRoot = new Uri("http://127.0.0.1:8081/info/");
            ApplicationParamater.NewsAddressRoot = new Uri("http://127.0.0.1:8082/news/");
        }

        public void Dispose()
        {
            ApplicationParamater.InformationRoot = null;
            ApplicationParamater.NewsAddressRoot = null;
            foreach (Form form in new FormCollectionCopy())
                form.Dispose();
        }

        private class FormCollectionCopy : System.Collections.Generic.List<Form>
        {
            public FormCollectionCopy()
            {
                foreach (Form form in Application.OpenForms)
                    Add(form);
            }
        }

        [Fact]
        public void NewsAndF10PagesOpenOnTheSiteRoots()
        {
            WebSiteFrom f10 = InfoManager.OpenSubSite(WebSiteType.HSF10, string.Format("ForClient/StockInfoA/F11/CPTS.aspx?TradeCode={0}&exchange={1}&IsFree={2}", "600000", "17", 1));
            WebSiteFrom news = InfoManager.OpenSubSite(WebSiteType.Active, @"/default.aspx?userGroup=8");

            Assert.Equal("http://127.0.0.1:8081/info/ForClient/StockInfoA/F11/CPTS.aspx?TradeCode=600000&exchange=17&IsFree=1", f10.Url.ToString());
            Assert.Equal("http://127.0.0.1:8082/news/default.aspx?userGroup=8", news.Url.ToString());
            // The next page of a site type goes to that type's window; a leading "/" stays under the root too.
            Assert.Same(f10, InfoManager.OpenSubSite(WebSiteType.HSF10, "/ForClient/F10/CPTS.aspx"));
            Assert.Equal("http://127.0.0.1:8081/info/ForClient/F10/CPTS.aspx", f10.Url.ToString());
            // A rolling news title's page.
            Assert.Equal("http://127.0.0.1:8081/info/ForClient/TitleCont.aspx?Type=0&ID=5", NewsRelevanceExpress.GetNewsUrlById(0, 5).ToString());
            ApplicationParamater.InformationRoot = null;
            Assert.Null(InfoManager.OpenSubSite(WebSiteType.NewHK, "ForClient/MoreListNews.aspx"));
        }

        [Fact]
        public void BackAndForwardGoThroughThePagesShown()
        {
            WebSiteFrom form = InfoManager.OpenWebSite(new Uri("http://127.0.0.1:8081/a.aspx"));
            int navigated = 0;
            form.Navigated += delegate { navigated++; };
            form.Navigate(new Uri("http://127.0.0.1:8081/b.aspx"));
            Assert.True(form.CanGoBack);
            Assert.False(form.CanGoForward);

            form.GoBack();
            Assert.Equal("http://127.0.0.1:8081/a.aspx", form.Url.ToString());
            Assert.False(form.CanGoBack);
            form.GoForward();
            Assert.Equal("http://127.0.0.1:8081/b.aspx", form.Url.ToString());
            form.GoBack();
            // A new page drops the pages after the current one.
            form.Navigate(new Uri("http://127.0.0.1:8081/c.aspx"));
            Assert.False(form.CanGoForward);
            Assert.Equal(5, navigated);
        }

        [Fact]
        public void PersonalPortalOpensOnceOnItsTimerOnTheSettingsRoots()
        {
            List<InformManagerFrom> portals = PortalsOpened();

            Assert.Equal(1, portals.Count);
            Assert.Equal("http://127.0.0.1/info/", ApplicationParamater.InformationRoot.ToString());
            Assert.Equal("http://127.0.0.1/news/", ApplicationParamater.NewsAddressRoot.ToString());

            // A root that is not an absolute address does not stop the start: the portal opens, on its error page.
            ApplicationSettingsBase settings = (ApplicationSettingsBase)typeof(MainForm).Assembly.GetType("Zalrilia.Apis.Properties.Settings").GetProperty("Default").GetValue(null);
            settings["MyInfromationRoot"] = "127.0.0.1:18850/my/";
            try
            {
                Assert.Equal(1, PortalsOpened().Count);
            }
            finally
            {
                settings["MyInfromationRoot"] = "http://127.0.0.1/";
            }
        }

        /// <summary>
        /// Starts the program and returns the portals its timer opened, two timer ticks after the first.
        /// </summary>
        private static List<InformManagerFrom> PortalsOpened()
        {
            List<InformManagerFrom> portals = null;
            // Portals left open by the programs of earlier tests are not this program's.
            List<InformManagerFrom> earlier = Application.OpenForms.OfType<InformManagerFrom>().ToList();
            using (MainFormTests program = new MainFormTests())
            {
                program.Start(delegate(MainForm main)
                {
                    int ticks = 0;
                    Timer poll = new Timer();
                    poll.Interval = 100;
                    poll.Tick += delegate
                    {
                        List<InformManagerFrom> open = Application.OpenForms.OfType<InformManagerFrom>().Except(earlier).ToList();
                        // Two more timer ticks after the first window: no second one opens.
                        if (open.Count > 0 && ++ticks > 25)
                        {
                            poll.Dispose();
                            portals = open;
                            main.Close();
                        }
                    };
                    poll.Start();
                }, "User=demo", "Password=demo123");
            }
            return portals;
        }
    }

    internal static class InfoHelper
    {
        /// <summary>
        /// Runs body logged in as demo to the stand-in's servers of Data/Info/GarviRelServer.xml,
        /// then closes the links.
        /// </summary>
        public static void LoggedIn(Action body)
        {
            Environment.SetEnvironmentVariable("GARVIREL_SERVER",
                Path.Combine(Path.GetDirectoryName(typeof(InfoHelper).Assembly.Location), "..", "..", "..", "Data", "Info", "GarviRelServer.xml"));
            BlockingCollection<ResponseEventArgs> responses = new BlockingCollection<ResponseEventArgs>();
            EventHandler<ResponseEventArgs> onResponse = delegate(object sender, ResponseEventArgs e) { responses.Add(e); };
            LinkerManager.Response += onResponse;
            try
            {
                LogIn(responses);
                body();
            }
            finally
            {
                LinkerManager.Response -= onResponse;
                LinkerManager.CloseAllLinker();
                Environment.SetEnvironmentVariable("GARVIREL_SERVER", null);
            }
        }

        /// <summary>Links to the stand-in's access server and logs in as demo.</summary>
        private static void LogIn(BlockingCollection<ResponseEventArgs> responses)
        {
            BlockingCollection<ClientNetEventArgs> netEvents = new BlockingCollection<ClientNetEventArgs>();
            EventHandler<ClientNetEventArgs> onNet = delegate(object sender, ClientNetEventArgs e) { netEvents.Add(e); };
            LinkerManager.NetEvents += onNet;
            try
            {
                LinkerManager.CreateAppLink();
                ClientNetEventArgs net = StandInSession.Next(netEvents, e => e.ServerInfo.ServerType == ServerType.Transaction);
                Assert.Equal(ClientNetState.Connected, net.ClientNetState);
            }
            finally
            {
                LinkerManager.NetEvents -= onNet;
            }
            LinkerManager.Login("demo", "demo", "1.0");
            Assert.Equal(LogOnState.Success, StandInSession.Next(responses, e => e.FunCode == 4).Data);
        }
    }
}
