// Pending: goes to tests/Zalrilia.Tests/MainFormTests.cs once 001 joins the build (MainForm.csproj.join).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraBars;
using GarviRel;
using Xunit;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.QuoteList;
using Zalrilia.Apis.Users;
using Zalrilia.Apis.Windows;

namespace Zalrilia.Tests
{
    /// <summary>
    /// The terminal's start and close, through its own Program.Main, against the GarviRel
    /// stand-in's data (user demo/demo123, group 8, QuotePremission 81_3_ 12_4_ 35_2_).
    /// Message boxes are answered with the answer set and their texts kept.
    /// </summary>
    public class MainFormTests : IDisposable
    {
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(30);
        private readonly string userDirectory = Path.Combine(Path.GetTempPath(), "MainFormTests" + Guid.NewGuid().ToString("N"));
        private readonly string dataFile = Path.Combine(Path.GetDirectoryName(typeof(MainFormTests).Assembly.Location), "GarviRelServer.xml");
        private readonly List<string> messages = new List<string>();
        private readonly HashSet<Form> answered = new HashSet<Form>();
        private DialogResult answer = DialogResult.OK;

        public MainFormTests()
        {
            Environment.SetEnvironmentVariable("GARVIREL_SERVER", dataFile);
            UserManager.UserConfigDirectory = userDirectory;
            // Mono posts every WindowsFormsSynchronizationContext through one control, made on the
            // first thread that uses one: that must be the tests' thread, not the program's below.
            new WindowsFormsSynchronizationContext().Dispose();
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("GARVIREL_SERVER", dataFile);
            LinkerManager.CloseAllLinker();
            foreach (UserInfo user in UserManager.Users.Where(u => u.UserName == "demo").ToList())
            {
                UserManager.Users.Remove(user);
            }
            UserManager.UserConfigDirectory = null;
            if (Directory.Exists(userDirectory))
            {
                Directory.Delete(userDirectory, true);
            }
        }

        /// <summary>
        /// Runs Program.Main with args on a thread of its own (the main window ends its run with
        /// Application.Exit, after which a thread runs no second loop). Once the main window has
        /// opened its start page, ready runs on it from inside the window's message loop.
        /// Returns the main window, or null when none opened.
        /// </summary>
        internal MainForm Start(Action<MainForm> ready, params string[] args)
        {
            MainForm main = null;
            Exception failure = null;
            DateTime end = DateTime.Now + Wait;
            Thread thread = new Thread(delegate()
            {
                System.Windows.Forms.Timer poll = new System.Windows.Forms.Timer();
                poll.Interval = 50;
                poll.Tick += delegate
                {
                    AnswerMessageBoxes();
                    if (main == null)
                    {
                        main = Application.OpenForms.OfType<MainForm>().FirstOrDefault(f => f.ActiveMdiChild != null);
                        if (main != null)
                        {
                            // Run outside this tick, so that the ticks answer the boxes it brings up.
                            MainForm form = main;
                            form.BeginInvoke(new MethodInvoker(delegate
                            {
                                try
                                {
                                    ready(form);
                                }
                                catch (Exception ex)
                                {
                                    failure = ex;
                                }
                            }));
                        }
                    }
                    if ((failure != null || DateTime.Now > end) && main != null && !main.IsDisposed)
                    {
                        answer = DialogResult.OK;
                        main.Close();
                    }
                };
                poll.Start();
                try
                {
                    typeof(MainForm).Assembly.GetType("Zalrilia.Apis.Windows.Program")
                        .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                finally
                {
                    poll.Dispose();
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(Wait + Wait), "the program did not end");
            if (failure != null)
            {
                throw new Exception("in the program", failure);
            }
            return main;
        }

        /// <summary>Answers every message box with the answer set, on whatever thread shows it.</summary>
        private void AnswerMessageBoxes()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form.GetType().Name != "MessageBoxForm" || answered.Contains(form))
                    continue;
                answered.Add(form);
                lock (messages)
                {
                    messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                }
                Form box = form;
                DialogResult result = answer;
                box.BeginInvoke(new MethodInvoker(delegate { box.DialogResult = result; }));
            }
        }

        private static void PumpUntil(Func<bool> done)
        {
            DateTime end = DateTime.Now + Wait;
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static T Field<T>(MainForm form, string name)
        {
            return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>The captions of the items a quote menu was given.</summary>
        private static string[] Captions(MainForm form, string menu)
        {
            BarSubItem item = Field<BarSubItem>(form, menu);
            List<BarItem> items = (List<BarItem>)typeof(BarSubItem).GetField("items", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(item);
            return items.Select(i => i.Caption).ToArray();
        }

        [Fact]
        public void GoodUserOpensTheMainWindowWithThePermittedMenusAndTheStartPage()
        {
            string title = null, user = null;
            string[] hk = null, gold = null, energy = null, domestic = null;
            BarItemVisibility condition = BarItemVisibility.Always;
            Form startPage = null;
            MainForm main = Start(delegate(MainForm form)
            {
                title = form.Text;
                user = Field<BarItem>(form, "miUserName").Caption;
                startPage = form.ActiveMdiChild;
                hk = Captions(form, "miHCate");
                gold = Captions(form, "miGold");
                energy = Captions(form, "miEnergyChemicalFutures");
                domestic = Captions(form, "miDCate");
                condition = Field<BarItem>(form, "barConditon").Visibility;
                form.Close();
            }, "User=demo", "Password=demo123");

            Assert.NotNull(main);
            Assert.StartsWith("Zalrilia Apis", title);
            Assert.Equal("demo", user);
            Assert.IsType<QuoteListForm>(startPage);
            Assert.Equal(new[] { "港股主板" }, hk);
            Assert.Equal(new[] { "上海黄金" }, gold);
            Assert.Equal(new[] { "纽约原油" }, energy);
            // exchange 1 sort 1 is not in the user's QuotePremission, nor 030006 in its modules.
            Assert.Empty(domestic);
            Assert.Equal(BarItemVisibility.Never, condition);
        }

        [Fact]
        public void WrongPasswordIsRefusedWithTheReason()
        {
            MainForm main = Start(delegate { }, "User=demo", "Password=wrong", "AutoRun");

            Assert.Null(main);
            Assert.Contains("登录失败: 用户名或密码错误", messages);
            Assert.False(LinkerManager.IsEnabled());
        }

        [Fact]
        public void StatusIconShowsTheLinksState()
        {
            // A data file whose links come back after 4 s, so the down state lasts past a poll.
            string slow = Path.Combine(Path.GetTempPath(), "MainFormTests" + Guid.NewGuid().ToString("N") + ".xml");
            XDocument data = XDocument.Load(dataFile);
            data.Root.SetAttributeValue("reconnect", "4000");
            data.Save(slow);
            Environment.SetEnvironmentVariable("GARVIREL_SERVER", slow);
            List<int> icons = new List<int>();
            try
            {
                Start(delegate(MainForm form)
                {
                    BarItem status = Field<BarItem>(form, "barButtonItem4");
                    PumpUntil(() => LinkerManager.linkerStatus.Count >= 3 && status.ImageIndex == 0);
                    icons.Add(status.ImageIndex);
                    Assert.Equal(1, WELVAZATradeAPIClass.DropLink("127.0.0.1", 17101));
                    PumpUntil(() => status.ImageIndex == 1);
                    icons.Add(status.ImageIndex);
                    PumpUntil(() => status.ImageIndex == 0);
                    icons.Add(status.ImageIndex);
                    form.Close();
                }, "User=demo", "Password=demo123");
            }
            finally
            {
                File.Delete(slow);
            }

            Assert.Equal(new[] { 0, 1, 0 }, icons);
        }

        [Fact]
        public void CloseAsksThenSavesTheUsersSettingsAndClosesTheLinks()
        {
            bool openAfterCancel = false, enabledBeforeClose = false;
            MainForm main = Start(delegate(MainForm form)
            {
                enabledBeforeClose = LinkerManager.IsEnabled();
                answer = DialogResult.Cancel;
                form.Close();
                openAfterCancel = !form.IsDisposed && form.Visible;
                answer = DialogResult.OK;
                form.Close();
            }, "User=demo", "Password=demo123");

            Assert.True(openAfterCancel);
            Assert.Equal(2, messages.Count(m => m == "确定退出系统吗?"));
            Assert.True(main.IsDisposed);
            Assert.True(File.Exists(Path.Combine(userDirectory, "Options.xml")));
            Assert.True(enabledBeforeClose);
            Assert.False(LinkerManager.IsEnabled());
            Assert.Empty(LinkerManager.linkerStatus);
        }
    }
}
