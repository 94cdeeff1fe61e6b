using System;
using System.Collections.Concurrent;
using System.IO;
using Xunit;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Data.CommResponse;

namespace Zalrilia.Tests
{
    /// <summary>
    /// The jobs of LinkerManager, each through the GarviRel stand-in playing the servers from
    /// Data/LinkerManager/GarviRelServer.xml: the app link to the access server of the settings
    /// (127.0.0.1), the login, the quote links from the login reply, and the replies.
    /// </summary>
    public class LinkerManagerTests : IDisposable
    {
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);
        private readonly BlockingCollection<ResponseEventArgs> responses = new BlockingCollection<ResponseEventArgs>();
        private readonly BlockingCollection<ClientNetEventArgs> netEvents = new BlockingCollection<ClientNetEventArgs>();

        public LinkerManagerTests()
        {
            Environment.SetEnvironmentVariable("GARVIREL_SERVER",
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "LinkerManager", "GarviRelServer.xml"));
            LinkerManager.Response += OnResponse;
            LinkerManager.NetEvents += OnNetEvents;
            LinkerManager.CreateAppLink();
            ClientNetEventArgs connected = Next(netEvents, e => e.ServerInfo.ServerType == ServerType.Transaction);
            Assert.Equal(ClientNetState.Connected, connected.ClientNetState);
        }

        public void Dispose()
        {
            LinkerManager.CloseAllLinker();
            LinkerManager.Response -= OnResponse;
            LinkerManager.NetEvents -= OnNetEvents;
        }

        private void OnResponse(object sender, ResponseEventArgs e)
        {
            responses.Add(e);
        }

        private void OnNetEvents(object sender, ClientNetEventArgs e)
        {
            netEvents.Add(e);
        }

        private static T Next<T>(BlockingCollection<T> queue, Func<T, bool> match)
        {
            DateTime end = DateTime.Now + Wait;
            T item;
            while (queue.TryTake(out item, end - DateTime.Now > TimeSpan.Zero ? end - DateTime.Now : TimeSpan.Zero))
            {
                if (match(item))
                    return item;
            }
            throw new TimeoutException("no matching event");
        }

        /// <summary>Logs in and waits until both quote links of the reply are connected.</summary>
        private void LogIn()
        {
            LinkerManager.Login("demo", "demo", "1.0");
            Assert.Equal(LogOnState.Success, Next(responses, e => e.FunCode == 4).Data);
            Next(netEvents, e => (int)e.ServerInfo.ServerType == 1 && e.ClientNetState == ClientNetState.Connected);
            Next(netEvents, e => (int)e.ServerInfo.ServerType == 999 && e.ClientNetState == ClientNetState.Connected);
        }

        [Fact]
        public void LogInTakesPermissionsAndQuoteServersFromTheReply()
        {
            LogIn();

            Assert.Equal("81_3_1_1_2_999_", PremissionHelper.QuotePremission);
            lock (LinkerManager.linkerStatus)
            {
                Assert.True(LinkerManager.linkerStatus[1].IsEnabled);
                Assert.True(LinkerManager.linkerStatus[999].IsEnabled);
                Assert.Equal("127.0.0.1", LinkerManager.linkerStatus[1].Ip);
            }
            Assert.True(LinkerManager.IsEnabled());
            Assert.True(LinkerManager.IsPassWord("demo"));
        }

        [Fact]
        public void WrongPasswordIsReportedAndNoQuoteLinkIsMade()
        {
            LinkerManager.Login("demo", "wrong", "1.0");

            Assert.Equal(LogOnState.Error, Next(responses, e => e.FunCode == 4).Data);
            lock (LinkerManager.linkerStatus)
            {
                Assert.False(LinkerManager.linkerStatus.ContainsKey(1));
            }
        }
    }
}
