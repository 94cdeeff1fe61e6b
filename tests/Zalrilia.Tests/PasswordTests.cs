using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Data.CommResponse;
using Zalrilia.Apis.Users;
using Zalrilia.Apis.Windows;
using DevExpress.XtraBars;

namespace Zalrilia.Tests
{
    /// <summary>
    /// The password change of PasswordEditForm against the GarviRel stand-in's data file beside
    /// it (user demo/demo123, backup password server 127.0.0.1:17011), and the re-login countdown
    /// of a dropped quote link. Message boxes are answered (No, or the reply set) and their texts kept.
    /// </summary>
    public class PasswordTests : StandInSession
    {
        private readonly List<string> messages = new List<string>();
        private readonly HashSet<Form> answered = new HashSet<Form>();
        private readonly System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer();
        private DialogResult reply = DialogResult.No;

        public PasswordTests()
            : base(Path.Combine(Path.GetDirectoryName(typeof(PasswordTests).Assembly.Location), "GarviRelServer.xml"), "demo123")
        {
            // The backup server's login sends the version of the program's update list.
            string list = Path.Combine(Path.GetTempPath(), "PasswordTests.UpdateList.xml");
            File.WriteAllText(list, "<AutoUpdater><Application><Version>1.0.0.0</Version></Application><Updater><Url>http://localhost/</Url></Updater></AutoUpdater>");
            UpdateManager.Load(list);
            File.Delete(list);
            answer.Interval = 50;
            answer.Tick += delegate { AnswerMessageBoxes(answered, messages, reply); };
            answer.Start();
        }

        public override void Dispose()
        {
            answer.Dispose();
            UserManager.PasswordServer = null;
            base.Dispose();
        }

        private LogOnState LogIn(string password)
        {
            LinkerManager.Login("demo", password, "1.0");
            return (LogOnState)Next(responses, e => e.FunCode == (int)AppFunction.LogOn).Data;
        }

        private static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        /// <summary>Fills the three boxes of the dialog and clicks Modify.</summary>
        private static void Modify(PasswordEditForm form, string old, string password, string check)
        {
            Field<PasswordEdit>(form, "txtOldPassWord").Controls[0].Text = old;
            Field<PasswordEdit>(form, "txtNewPassWord").Controls[0].Text = password;
            Field<PasswordEdit>(form, "txtCheckPassWord").Controls[0].Text = check;
            Field<Button>(form, "btnModify").PerformClick();
        }

        /// <summary>Changes the password on the trade server and the backup server.</summary>
        private void ChangePassword(string old, string password)
        {
            PasswordEditForm form = new PasswordEditForm();
            form.Show();
            Modify(form, old, password, password);
            PumpUntil(() => form.IsDisposed);
        }

        [Fact]
        public void ChangedPasswordLogsInAndTheOldIsRefused()
        {
            UserManager.PasswordServer = new ServerInfo(ServerType.AccessServer, "127.0.0.1", 17011, ServerLevel.Main);
            ChangePassword("demo123", "demo456");
            try
            {
                Assert.Equal(new string[] { "密码修改成功，请在下次登录时使用新的密码" }, messages.ToArray());
                Assert.Equal(LogOnState.Error, LogIn("demo123"));
                Assert.Equal(LogOnState.Success, LogIn("demo456"));
            }
            finally
            {
                ChangePassword("demo456", "demo123");
            }
            Assert.Equal(LogOnState.Success, LogIn("demo123"));
        }

        /// <summary>
        /// Another session's change of the backup server's password, on a link of its own.
        /// </summary>
        private static void ChangeBackupPassword(string old, string password)
        {
            AppLinker link = new AppLinker();
            BlockingCollection<int> replies = new BlockingCollection<int>();
            link.Netlinker.ServerList.Add(UserManager.PasswordServer);
            link.Netlinker.NetEvents += delegate { link.Login("demo", old, "1.0"); };
            link.Netlinker.Response += (s, e) => { if (e.FunctionCode == (int)AppFunction.LogOn) link.ModifyPassword("demo", old, password); else replies.Add(e.FunctionCode); };
            link.Connect();
            int code;
            Assert.True(replies.TryTake(out code, Wait) && code == (int)AppFunction.ModifyPassword);
            link.Close();
        }

        [Fact]
        public void RefusedBackupSyncIsRetriedOnTheBackup()
        {
            UserManager.PasswordServer = new ServerInfo(ServerType.AccessServer, "127.0.0.1", 17011, ServerLevel.Main);
            // The backup's password changes between the form's log-in there and its change, which
            // the backup then refuses; it is back by the refusal, so the retry (Yes) goes through.
            bool changed = false;
            EventHandler meanwhile = delegate { if (!changed) { changed = true; ChangeBackupPassword("demo123", "elsewhere"); } };
            EventHandler<ResponseEventArgs> back = (s, e) => { if (e.ServerType == ServerType.AccessServer && (ModifyPasswordState)e.Data == ModifyPasswordState.Failure) ChangeBackupPassword("elsewhere", "demo123"); };
            LinkerManager.TempResponse += meanwhile;
            LinkerManager.Response += back;
            reply = DialogResult.Yes;
            // The form's dialogs and controls touched from a link's thread throw.
            Control.CheckForIllegalCrossThreadCalls = true;
            try
            {
                ChangePassword("demo123", "demo456");
                Assert.Equal(new string[] { "密码修改成功，请在下次登录时使用新的密码", "修改密码失败, 请重试" }, messages.ToArray());
            }
            finally
            {
                Control.CheckForIllegalCrossThreadCalls = false;
                LinkerManager.TempResponse -= meanwhile;
                LinkerManager.Response -= back;
                reply = DialogResult.No;
                // Both servers hold demo456: the change back logs in to the backup with it.
                ChangePassword("demo456", "demo123");
            }
            Assert.Equal(3, messages.Count);
            Assert.Equal(LogOnState.Success, LogIn("demo123"));
        }

        [Fact]
        public void WrongOldPasswordAndMismatchedNewPairAreRefused()
        {
            using (PasswordEditForm form = new PasswordEditForm())
            {
                form.Show();
                Modify(form, "wrong", "demo456", "demo456");
                Modify(form, "demo123", "demo456", "demo789");
                Modify(form, "demo123", "demo123", "demo123");
                Assert.Equal(new string[] { "原密码错误，请重新输入！", "新密码与确认密码不一致", "新旧密码一致，不能修改！" }, messages.ToArray());
            }
            Assert.Equal(LogOnState.Success, LogIn("demo123"));
        }

        [Fact]
        public void ReLoginCountdownSendsTheLoginAgain()
        {
            using (ReLoginFrom form = new ReLoginFrom())
            {
                form.Show();
                Assert.False(form.IsCountTimeOut());
                Field<Button>(form, "btnReLogin").PerformClick();

                Assert.True(form.IsSendedRequest);
                Assert.True(form.IsCountTimeOut());
                Assert.Equal(LogOnState.Success, Next(responses, e => e.FunCode == (int)AppFunction.LogOn).Data);
            }
        }

        [Fact]
        public void DroppedQuoteLinkShowsTheReLoginCountdownUntilItIsBack()
        {
            Next(netEvents, e => e.ServerInfo.ServerType == ServerType.Quote && e.ClientNetState == ClientNetState.Connected);
            ApplicationParamater.NominalInfo = new NominalInfo();
            using (MainForm main = new MainForm())
            {
                // The link events reach the window through Invoke, which needs its handle.
                Assert.NotEqual(IntPtr.Zero, main.Handle);
                Assert.Equal(1, GarviRel.WELVAZATradeAPIClass.DropLink("127.0.0.1", 17101));
                Next(netEvents, e => e.ServerInfo.ServerType == ServerType.Quote && e.ClientNetState == ClientNetState.ReConnecting);
                PumpUntil(() => !Field<bool>(main, "IsEnadble"));

                // The pointer on the link status item brings up the countdown.
                BarItem status = Field<BarItem>(main, "barButtonItem4");
                IEnumerable<ToolStripItem> links = (IEnumerable<ToolStripItem>)typeof(BarItem).GetProperty("Links", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(status);
                typeof(ToolStripItem).GetMethod("OnMouseEnter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(System.Linq.Enumerable.First(links), new object[] { EventArgs.Empty });
                ReLoginFrom countdown = System.Linq.Enumerable.Single(System.Linq.Enumerable.OfType<ReLoginFrom>(Application.OpenForms));
                Assert.True(countdown.Visible);
                // 230 px left of the item at the status bar's right end: over the window (a maximized
                // window's is the screen).
                Assert.True(main.Bounds.Contains(countdown.Bounds), countdown.Bounds + " " + main.Bounds);
                Assert.False(countdown.IsCountTimeOut());

                Next(netEvents, e => e.ServerInfo.ServerType == ServerType.Quote && e.ClientNetState == ClientNetState.ReConnected);
                PumpUntil(() => countdown.IsDisposed);
                Assert.Null(Field<ReLoginFrom>(main, "reLoginForm"));
            }
        }
    }
}
