/*
 * Runs the whole terminal through its non-public static Program.Main, found by reflection, on an
 * STA thread of its own. The login comes from command-line arguments and the GarviRel server file
 * copied next to the test assembly. Start drives each run: a Windows Forms timer on that thread
 * answers message boxes with the answer field and records their texts. Once a MainForm has an
 * active MDI child, the timer posts the test body to it, and it closes the window after a failure
 * or after Wait. Tests reach MainForm's private members through Field and reflection. The
 * constructor and Dispose reset the environment variable, the demo user's folder, the links and
 * ApplicationOptions.Default, since these outlast a run. InfoTests also uses Start through an
 * instance of this class.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraTab;
using DevExpress.XtraTabbedMdi;
using GarviRel;
using Xunit;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Management;
using Zalrilia.Apis.QuoteList;
using Zalrilia.Apis.TradeDetail;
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
        /// <summary>
        /// Thirty seconds. This is how long Start waits before closing the window itself, and the
        /// limit of each PumpUntil. Start's Join waits twice as long.
        /// </summary>
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(30);
        /// <summary>
        /// The server file sits in the test assembly's own folder, and every run points
        /// GARVIREL_SERVER at it unless a test changes the variable.
        /// </summary>
        private readonly string dataFile = Path.Combine(Path.GetDirectoryName(typeof(MainFormTests).Assembly.Location), "GarviRelServer.xml");
        /// <summary>
        /// The text of every message box answered during a run, in order. Tests assert on it after
        /// Start returns.
        /// </summary>
        private readonly List<string> messages = new List<string>();
        /// <summary>
        /// Kept across all ticks of Start's timer and handed to AnswerMessageBoxes on each one,
        /// together with messages and answer.
        /// </summary>
        private readonly HashSet<Form> answered = new HashSet<Form>();
        /// <summary>
        /// The result given to message boxes. CloseAsksThenSaves sets it to Cancel to refuse one
        /// confirmation, and Start's forced close puts it back to OK.
        /// </summary>
        private DialogResult answer = DialogResult.OK;

        public MainFormTests()
        {
            // StatusIconShowsTheLinksState points the variable at another file after this, and
            // Dispose sets it back to this file rather than clearing it.
            Environment.SetEnvironmentVariable("GARVIREL_SERVER", dataFile);
            // The program's log-in adds the user demo, whose folder starts empty.
            StandInSession.RemoveDemo();
            // Mono posts every WindowsFormsSynchronizationContext through one control, made on the
            // first thread that uses one: that must be the tests' thread, not the program's below.
            new WindowsFormsSynchronizationContext().Dispose();
        }

        public void Dispose()
        {
            // The variable is restored to the shared file, not to null, in case a test changed it.
            Environment.SetEnvironmentVariable("GARVIREL_SERVER", dataFile);
            // After this, the next run starts with no links. CloseAsksThenSaves relies on the same
            // by asserting an empty linkerStatus after its own close.
            LinkerManager.CloseAllLinker();
            StandInSession.RemoveDemo();
            // With no options file a start keeps the options in memory: back to the defaults.
            ApplicationOptions.Default.MdiLayoutMode = 4;
            ApplicationOptions.Default.ToolBarMode = BarDockStyle.Left;
            ApplicationOptions.Default.StatusBarVisible = true;
            ApplicationOptions.Default.QuoteView.OpenMode = QuoteViewOpenMode.ModifyCurrent;
            ApplicationOptions.Default.QuoteList.FontStyle = QuoteGridFontStyle.Normal;
        }

        /// <summary>
        /// Runs Program.Main with args on a thread of its own (the main window ends its run with
        /// Application.Exit, after which a thread runs no second loop). Once the main window has
        /// opened its start page, ready runs on it from inside the window's message loop.
        /// Returns the main window, or null when none opened.
        /// </summary>
        internal MainForm Start(Action<MainForm> ready, params string[] args)
        {
            // main, failure and closing are written by the program thread's timer and read by the
            // test thread only after Join has returned.
            MainForm main = null;
            Exception failure = null;
            // Makes the forced close below happen once even though the timer keeps ticking while
            // the confirmation is open.
            bool closing = false;
            // The deadline is counted from before the thread starts, so slow logins use up part of
            // it.
            DateTime end = DateTime.Now + Wait;
            Thread thread = new Thread(delegate()
            {
                // The timer is made on the program thread before Main runs, so its Tick runs
                // inside Main's message loops on that thread. This includes the login and the
                // modal boxes.
                System.Windows.Forms.Timer poll = new System.Windows.Forms.Timer();
                poll.Interval = 50;
                poll.Tick += delegate
                {
                    // Every 50 ms, any open box is answered first. This covers the login failure
                    // box and the close confirmation.
                    StandInSession.AnswerMessageBoxes(answered, messages, answer);
                    if (main == null)
                    {
                        // The main window counts as ready only once it has an active MDI child,
                        // its start page. Until then main stays null and is looked up again on
                        // each tick.
                        main = Application.OpenForms.OfType<MainForm>().FirstOrDefault(f => f.ActiveMdiChild != null);
                        if (main != null)
                        {
                            // Run outside this tick, so that the ticks answer the boxes it brings up.
                            MainForm form = main;
                            // An exception from ready is kept in failure instead of escaping into
                            // the message loop. The next tick then closes the window.
                            form.BeginInvoke(new MethodInvoker(delegate
                            {
                                try
                                {
                                    ready(form);
                                }
                                catch (Exception ex)
                                {
                                    // Once failure is set, the next tick posts the close and Start
                                    // rethrows it after the thread ends.
                                    failure = ex;
                                }
                            }));
                        }
                    }
                    // For example, if ready throws at 3 s, the tick right after sees failure, an
                    // open window and closing false, and posts one close. When no window ever
                    // opened, as in a refused login, nothing is closed here and the program must
                    // end by itself within Join's limit.
                    if ((failure != null || DateTime.Now > end) && main != null && !main.IsDisposed && !closing)
                    {
                        // Once, and outside this tick: the close waits in its confirmation box,
                        // which the ticks answer.
                        closing = true;
                        // Resets the answer so that a test which left Cancel set cannot stop the
                        // forced close at its confirmation.
                        answer = DialogResult.OK;
                        main.BeginInvoke(new MethodInvoker(main.Close));
                    }
                };
                poll.Start();
                try
                {
                    // Main's string[] parameter is passed as the single element of the argument
                    // array. An exception thrown inside Main reaches here wrapped in a
                    // TargetInvocationException.
                    typeof(MainForm).Assembly.GetType("Zalrilia.Apis.Windows.Program")
                        .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                finally
                {
                    // The timer is disposed on the thread that made it, after Main's loop has
                    // ended.
                    poll.Dispose();
                }
            });
            // Windows Forms needs a single-threaded apartment, so the thread is set to STA before
            // it starts.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Join waits twice Wait, so a run that is only closed at the Wait deadline still has a
            // full Wait left to finish closing.
            Assert.True(thread.Join(Wait + Wait), "the program did not end");
            if (failure != null)
            {
                // The program's exception becomes the InnerException, so the test failure shows
                // where inside the program it began.
                throw new Exception("in the program", failure);
            }
            // This is null when no main window with an active child ever appeared, which
            // WrongPasswordIsRefusedWithTheReason asserts.
            return main;
        }

        private static void PumpUntil(Func<bool> done)
        {
            // PumpUntil runs inside ready on the program thread. DoEvents keeps timers, posted
            // work and Start's box answering going while it waits, and it fails with "timed out"
            // after Wait.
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
            // Reads a private instance field of MainForm by name. A name with no such field gives
            // a null FieldInfo and a NullReferenceException rather than a clear message.
            return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>The captions of the items a quote menu was given.</summary>
        private static string[] Captions(MainForm form, string menu)
        {
            // BarSubItem keeps its entries in a private list named "items", which is read
            // directly.
            BarSubItem item = Field<BarSubItem>(form, menu);
            List<BarItem> items = (List<BarItem>)typeof(BarSubItem).GetField("items", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(item);
            return items.Select(i => i.Caption).ToArray();
        }

        /// <summary>The menu entries and strip items showing a bar item.</summary>
        private static IEnumerable<ToolStripItem> Links(BarItem item)
        {
            // Links is a non-public property of BarItem, so it is read by reflection with the same
            // flags as Field.
            return (IEnumerable<ToolStripItem>)typeof(BarItem).GetProperty("Links", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(item);
        }

        [Fact]
        public void GoodUserOpensTheMainWindowWithThePermittedMenusAndTheStartPage()
        {
            // Values are copied out inside ready and asserted after Start returns, once the
            // program has ended and its thread has been joined.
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
                // The body closes the window itself. The confirmation is answered OK by Start's
                // timer during this call.
                form.Close();
            }, "User=demo", "Password=demo123");

            Assert.NotNull(main);
            Assert.StartsWith("Zalrilia Apis", title);
            Assert.Equal("demo", user);
            Assert.IsType<QuoteListForm>(startPage);
            // Each quote menu has exactly one entry for this user's QuotePremission.
            Assert.Equal(new[] { "港股主板" }, hk);
            Assert.Equal(new[] { "上海黄金" }, gold);
            Assert.Equal(new[] { "纽约原油" }, energy);
            // exchange 17 sort 1 is in the user's QuotePremission.
            Assert.Equal(new[] { "沪市A股" }, domestic);
            // ModulePremission holds 030006.
            Assert.Equal(BarItemVisibility.Always, condition);
        }

        [Fact]
        public void StaticIndexStripShowsTheListedIndicesThenTheChosenOnes()
        {
            string[] listed = null, chosen = null;
            Start(delegate(MainForm form)
            {
                // ModulePremission holds 030009; Config/StaticIndexList.xml lists the three indices.
                QuoteStaticBar strip = Field<QuoteStaticBar>(form, "quoteStaticBar1");
                // Waits until all three indices are listed and each has a nonzero Last, so their
                // quotes have arrived.
                PumpUntil(() => strip.Goods.Count == 3 && strip.Goods.All(g => g.Last != 0));
                listed = strip.Goods.Select(g => g.Id).ToArray();
                Assert.True(strip.Visible);
                // The strip sits directly above the bottom bar dock, with its bottom edge on that
                // dock's top.
                Assert.Equal(Field<Control>(form, "barDockControlBottom").Top, strip.Bottom);

                // The returned timer is set up before the click and disposed right after it.
                // Unchecking item 1 of the three, "18 399001", and pressing 确定 should leave "17
                // 000001" and "81 HSI".
                System.Windows.Forms.Timer answer = StandInSession.AnswerDialog("静态指标设置", delegate(Form dialog)
                {
                    dialog.Controls.OfType<CheckedListBox>().Single().SetItemChecked(1, false);
                    dialog.Controls.OfType<Button>().Single(b => b.Text == "确定").PerformClick();
                });
                Field<BarItem>(form, "miStaticIndexSetup").PerformClick();
                answer.Dispose();
                chosen = strip.Goods.Select(g => g.Id).ToArray();
                form.Close();
            }, "User=demo", "Password=demo123");

            Assert.Equal(new[] { "17 000001", "18 399001", "81 HSI" }, listed);
            Assert.Equal(new[] { "17 000001", "81 HSI" }, chosen);
        }

        [Fact]
        public void RollingNewsLaneScrollsTheServersNewsOverTheStatusBar()
        {
            string[] titles = null;
            Start(delegate(MainForm form)
            {
                // ModulePremission holds 030015; the rolling news (3069) holds three. The lane is
                // looked at on the screen.
                form.Location = Point.Empty;
                RollingNewsBar lane = Field<RollingNewsBar>(form, "quoteNewsLane1");
                // AnimalEnabled and three news items together mean the lane has its data and is
                // running.
                PumpUntil(() => lane.News.Count == 3 && lane.AnimalEnabled);
                titles = lane.News.Select(n => n.Title).ToArray();
                Assert.True(OnScreen(lane), "the bar's row is drawn over the lane");
                BarItem rolling = Field<BarItem>(form, "barNewsRolling");
                // barNewsRolling toggles the lane: the first click hides it and the second shows
                // it again, which OnScreen then checks.
                rolling.PerformClick();
                Assert.False(lane.Visible);
                rolling.PerformClick();
                Assert.True(OnScreen(lane), "the bar's row is drawn over the lane");
                form.Close();
            }, "User=demo", "Password=demo123");

            Assert.Equal(new[] { "港股午盘：恒指升0.8%", "金价早盘窄幅震荡", "隔夜原油收涨" }, titles);
        }

        /// <summary>
        /// After a second for the paints to settle, whether the screen shows mostly the lane's own
        /// background at its left end (the right end may lie under the news portal).
        /// </summary>
        private static bool OnScreen(Control lane)
        {
            // A one-second pause, pumped so paints still happen, before the screen is read.
            DateTime settled = DateTime.Now.AddSeconds(1);
            PumpUntil(() => DateTime.Now > settled);
            // Only the left 200 pixels, at the lane's full height, are read from the screen.
            Rectangle area = lane.RectangleToScreen(new Rectangle(0, 0, 200, lane.Height));
            using (Bitmap shot = new Bitmap(area.Width, area.Height))
            {
                using (Graphics g = Graphics.FromImage(shot))
                {
                    g.CopyFromScreen(area.Location, Point.Empty, area.Size);
                }
                int background = 0;
                for (int x = 0; x < shot.Width; x++)
                {
                    for (int y = 0; y < shot.Height; y++)
                    {
                        // Counts pixels whose ARGB equals the lane's BackColor exactly, so a close
                        // shade does not count.
                        background += shot.GetPixel(x, y).ToArgb() == lane.BackColor.ToArgb() ? 1 : 0;
                    }
                }
                // Needs more than half of the pixels. For example, a lane 20 high gives 200 × 20 =
                // 4000 pixels, so at least 2001 must match.
                return background > shot.Width * shot.Height / 2;
            }
        }

        [Fact]
        public void WrongPasswordIsRefusedWithTheReason()
        {
            // With the AutoRun argument and a wrong password no main window opens, so the empty
            // body never runs.
            MainForm main = Start(delegate { }, "User=demo", "Password=wrong", "AutoRun");

            Assert.Null(main);
            // The login failure box's text is recorded by the answering timer.
            Assert.Contains("登录失败: 用户名或密码错误", messages);
            // A refused login leaves LinkerManager not enabled.
            Assert.False(LinkerManager.IsEnabled());
        }

        [Fact]
        public void StatusIconShowsTheLinksState()
        {
            // A data file whose links come back after 4 s, so the down state lasts past a poll.
            string slow = Path.Combine(Path.GetTempPath(), "MainFormTests" + Guid.NewGuid().ToString("N") + ".xml");
            // The copy only adds reconnect="4000" to the root element. A Guid in its name keeps it
            // from clashing with other files in the temp folder.
            XDocument data = XDocument.Load(dataFile);
            data.Root.SetAttributeValue("reconnect", "4000");
            data.Save(slow);
            // Set before Start so this run reads the copy. Dispose later restores the shared file.
            Environment.SetEnvironmentVariable("GARVIREL_SERVER", slow);
            List<int> icons = new List<int>();
            try
            {
                Start(delegate(MainForm form)
                {
                    BarItem status = Field<BarItem>(form, "barButtonItem4");
                    // Waits until at least three links are listed and the icon shows index 0, the
                    // state before the drop.
                    PumpUntil(() => LinkerManager.linkerStatus.Count >= 3 && status.ImageIndex == 0);
                    icons.Add(status.ImageIndex);
                    Assert.Equal(1, WELVAZATradeAPIClass.DropLink("127.0.0.1", 17101));
                    // The four-second reconnect keeps index 1 up across many 50 ms polls, so both
                    // changes are seen: 0, then 1, then 0.
                    PumpUntil(() => status.ImageIndex == 1);
                    icons.Add(status.ImageIndex);
                    PumpUntil(() => status.ImageIndex == 0);
                    icons.Add(status.ImageIndex);
                    form.Close();
                }, "User=demo", "Password=demo123");
            }
            finally
            {
                // The temp copy is deleted even when Start throws.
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
                // The first confirmation is answered Cancel, so Close returns with the window
                // still open and visible.
                answer = DialogResult.Cancel;
                form.Close();
                openAfterCancel = !form.IsDisposed && form.Visible;
                // Switched back so the second Close is confirmed.
                answer = DialogResult.OK;
                form.Close();
            }, "User=demo", "Password=demo123");

            Assert.True(openAfterCancel);
            // Both closes showed the same confirmation text, one refused and one accepted.
            Assert.Equal(2, messages.Count(m => m == "确定退出系统吗?"));
            Assert.True(main.IsDisposed);
            // The confirmed close wrote Options.xml into the demo user's configuration folder.
            Assert.True(File.Exists(Path.Combine(UserManager.UserConfigDirectory, "Options.xml")));
            Assert.True(enabledBeforeClose);
            Assert.False(LinkerManager.IsEnabled());
            // The close also emptied linkerStatus, not just disabled its entries.
            Assert.Empty(LinkerManager.linkerStatus);
        }

        [Fact]
        public void WindowMenuCascadesTilesAndTabsTheWindows()
        {
            Assert.NotNull(Start(delegate(MainForm form)
            {
                // barButtonItem1 opens one more MDI child beside the start page, which gives two.
                Field<BarItem>(form, "barButtonItem1").PerformClick();
                XtraTabbedMdiManager tabs = Field<XtraTabbedMdiManager>(form, "xtraTabbedMdiManager1");
                // The four layout items are checked in this order: the first detaches the tab
                // manager and cascades, the second gives equal Left, the third gives equal Top,
                // and the fourth tabs the windows.
                BarCheckItem[] layouts = new[] { "miCarry", "miHo", "miVert", "miNagvit" }.Select(n => Field<BarCheckItem>(form, n)).ToArray();
                Form[] children = form.MdiChildren;
                Assert.Equal(2, children.Length);

                layouts[0].PerformClick();
                // A null MdiParent on the tab manager means the windows are no longer tabbed.
                Assert.Null(tabs.MdiParent);
                Assert.All(children, c => Assert.Equal(FormWindowState.Normal, c.WindowState));
                Assert.NotEqual(children[0].Location, children[1].Location);
                layouts[1].PerformClick();
                Assert.Equal(children[0].Left, children[1].Left);
                Assert.NotEqual(children[0].Top, children[1].Top);
                layouts[2].PerformClick();
                Assert.Equal(children[0].Top, children[1].Top);
                Assert.NotEqual(children[0].Left, children[1].Left);
                // The third layout stores 2 in MdiLayoutMode, and the tabbed layout below stores
                // 4, the value Dispose restores.
                Assert.Equal(2, ApplicationOptions.Default.MdiLayoutMode);

                // A second click leaves the layout chosen.
                layouts[3].PerformClick();
                // Clicking an already checked layout keeps it, and only that item stays checked.
                layouts[3].PerformClick();
                Assert.Same(form, tabs.MdiParent);
                Assert.Equal(2, tabs.Pages.Count);
                Assert.Equal(FormWindowState.Maximized, form.ActiveMdiChild.WindowState);
                Assert.Equal(new[] { false, false, false, true }, layouts.Select(l => l.Checked));
                Assert.Equal(4, ApplicationOptions.Default.MdiLayoutMode);
                // The tab row is back under the bars.
                Assert.Equal(Field<Control>(form, "barDockControlTop").Bottom, form.Controls.OfType<XtraTabControl>().Single().Top);
                form.Close();
            }, "User=demo", "Password=demo123"));
        }

        [Fact]
        public void TabMenuClosesTheCurrentWindowThenTheOthersButNeverTheLast()
        {
            Assert.NotNull(Start(delegate(MainForm form)
            {
                // Two clicks add two windows to the start page, which makes three.
                Field<BarItem>(form, "barButtonItem1").PerformClick();
                Field<BarItem>(form, "barButtonItem1").PerformClick();
                Form current = form.ActiveMdiChild;
                Assert.Equal(3, form.MdiChildren.Length);
                // miCurrClose disposes the active child, which leaves two.
                Field<ToolStripMenuItem>(form, "miCurrClose").PerformClick();
                Assert.True(current.IsDisposed);
                Assert.Equal(2, form.MdiChildren.Length);

                current = form.ActiveMdiChild;
                // miCloseRest keeps only the active child.
                Field<ToolStripMenuItem>(form, "miCloseRest").PerformClick();
                Assert.Equal(new[] { current }, form.MdiChildren);
                // With one window left, miCurrClose does nothing, so the list is unchanged.
                Field<ToolStripMenuItem>(form, "miCurrClose").PerformClick();
                Assert.Equal(new[] { current }, form.MdiChildren);
                form.Close();
            }, "User=demo", "Password=demo123"));
        }

        [Fact]
        public void ToolbarPlaceHiddenStatusBarAndNewWindowOpenAreKeptAfterARestart()
        {
            Assert.NotNull(Start(delegate(MainForm form)
            {
                // Three clicks: toolbar to the top, status bar hidden and the new-window open mode
                // on. The first run's close saves them.
                Field<BarItem>(form, "barToolTop").PerformClick();
                Field<BarItem>(form, "chkStatusBar").PerformClick();
                Field<BarItem>(form, "miNewWindowsOpen").PerformClick();
                Assert.Equal(BarDockStyle.Top, Field<Bar>(form, "barQuoteListOperator").DockStyle);
                Assert.False(Field<Bar>(form, "barStatus").Visible);
                form.Close();
            }, "User=demo", "Password=demo123"));
            // What a new process starts with.
            ApplicationOptions.Default.ToolBarMode = BarDockStyle.Left;
            // Putting the defaults back in memory is what a new process starts with, so the second
            // run can only show these settings by loading the saved options.
            ApplicationOptions.Default.StatusBarVisible = true;
            ApplicationOptions.Default.QuoteView.OpenMode = QuoteViewOpenMode.ModifyCurrent;

            Assert.NotNull(Start(delegate(MainForm form)
            {
                Assert.Equal(BarDockStyle.Top, Field<Bar>(form, "barQuoteListOperator").DockStyle);
                Assert.False(Field<Bar>(form, "barStatus").Visible);
                // Of the three toolbar place items, only the top one is checked.
                Assert.Equal(new[] { false, true, false }, new[] { "barToolLeft", "barToolTop", "barToolRight" }.Select(n => Field<BarCheckItem>(form, n).Checked));
                Assert.False(Field<BarCheckItem>(form, "chkStatusBar").Checked);
                Assert.True(Field<BarCheckItem>(form, "miNewWindowsOpen").Checked);
                form.Close();
            }, "User=demo", "Password=demo123"));
        }

        [Fact]
        public void ListBarPagesTheQuoteListAndItsFontMenuSetsTheFont()
        {
            Assert.NotNull(Start(delegate(MainForm form)
            {
                // The stand-in's four goods in a list a few rows high: more than one page.
                form.WindowState = FormWindowState.Normal;
                // A client area 190 pixels high shows only a few rows of the four goods, so the
                // list has more than one page.
                form.ClientSize = new Size(800, 190);
                // ShowMdi is private, so the list window from OpenQuoteList is shown through
                // reflection.
                typeof(MainForm).GetMethod("ShowMdi", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { QuoteListManager.OpenQuoteList("全部", string.Empty) });
                IQuoteListOperate list = (IQuoteListOperate)form.ActiveMdiChild;
                Func<string[]> ids = () => list.DataSource.Select(g => g.Id).ToArray();
                string[] first = ids();
                // The first page holds between one and three of the four goods.
                Assert.InRange(first.Length, 1, 3);
                Field<BarItem>(form, "miQuoteListNextPage").PerformClick();
                // The next page shows other goods, and the first-page item brings back the same
                // ids in the same order.
                Assert.NotEqual(first, ids());
                Field<BarItem>(form, "miQuoteListFirstPage").PerformClick();
                Assert.Equal(first, ids());

                // The font changer's strip host holds radio buttons, and the one whose Tag is 1 is
                // picked.
                RadioButton large = Links(Field<BarItem>(form, "miFontStyleChanger")).OfType<ToolStripControlHost>().First()
                    .Control.Controls.OfType<RadioButton>().Single(b => Equals(b.Tag, 1));
                // Click is raised through Control's protected OnClick.
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(large, new object[] { EventArgs.Empty });
                // Style 1 reaches both the list and the saved options.
                Assert.Equal((QuoteGridFontStyle)1, list.FontStyle);
                Assert.Equal((QuoteGridFontStyle)1, ApplicationOptions.Default.QuoteList.FontStyle);
                form.Close();
            }, "User=demo", "Password=demo123"));
        }

        [Fact]
        public void RelevanceMenuOpensTheGoodsOfTheActiveDetailWindow()
        {
            Assert.NotNull(Start(delegate(MainForm form)
            {
                // A trade detail window for 17 601939 is opened and becomes the active child.
                typeof(MainForm).GetMethod("ShowMdi", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { TradeDetailManager.OpenTradeDetail(QuoteCategoryManager.FindGoods("17", "601939"), TradeDetailType.OnlyTradeDetail) });
                // Another window's goods became the main goods since (a list's focus row, say).
                QuoteGoodsManager.MainGoods = QuoteCategoryManager.FindGoods("17", "600001");
                // The relevance window takes the active detail window's goods, not MainGoods, so
                // its caption names 601939's goods rather than 600001's.
                Field<BarItem>(form, "miToolRelevance").PerformClick();
                Assert.Equal("联动[建设银行]", form.ActiveMdiChild.Text);
                form.Close();
            }, "User=demo", "Password=demo123"));
        }

        [Fact]
        public void OptionChangedInTheOptionsWindowIsAppliedToTheMainWindow()
        {
            Assert.NotNull(Start(delegate(MainForm form)
            {
                // The answering object is disposed once the click has returned.
                using (OptionsTests.AnswerOptions("确定", "状态栏", "隐藏", "工具栏位置", "右边", "窗口排列", "层叠"))
                {
                    Field<BarItem>(form, "miOption").PerformClick();
                }
                // The options window's answers hide the status bar, dock the toolbar right and
                // detach the tab manager for the cascade.
                Assert.False(Field<Bar>(form, "barStatus").Visible);
                Assert.Equal(BarDockStyle.Right, Field<Bar>(form, "barQuoteListOperator").DockStyle);
                Assert.Null(Field<XtraTabbedMdiManager>(form, "xtraTabbedMdiManager1").MdiParent);
                form.Close();
            }, "User=demo", "Password=demo123"));
        }

        [Fact]
        public void TrayMenuRestoresTheHiddenMainWindow()
        {
            Assert.NotNull(Start(delegate(MainForm form)
            {
                // After Hide, the tray menu's miResumeMainForm must make the window visible again.
                form.Hide();
                Field<ToolStripMenuItem>(form, "miResumeMainForm").PerformClick();
                Assert.True(form.Visible);
                form.Close();
            }, "User=demo", "Password=demo123"));
        }
    }
}
