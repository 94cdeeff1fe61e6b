/*
 * Opens the options window through UserManager.ShowOptionDialog and answers it from a timer that
 * sets combo boxes and presses a button. Each test instance selects the demo user's folder at
 * construction. ApplicationOptions.Default is shared between tests, so Dispose puts
 * StatusBarVisible and ToolBarMode back and removes the demo user. The tests assert on the count
 * of UserOptionsChanged events, on the in-memory defaults, and on what Load reads back from the
 * user's folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Xunit;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Users;

namespace Zalrilia.Tests
{
    /// <summary>
    /// The options window miOption opens: a choice made in it is applied to the options, saved in
    /// the user's folder and announced to the main window.
    /// </summary>
    public class OptionsTests : IDisposable
    {
        private readonly string userDirectory = StandInSession.SelectDemo();

        public void Dispose()
        {
            ApplicationOptions.Default.StatusBarVisible = true;
            ApplicationOptions.Default.ToolBarMode = BarDockStyle.Left;
            StandInSession.RemoveDemo();
        }

        /// <summary>
        /// Once the options window is up, picks the item of each named choice and presses the
        /// given button. Returns the started timer that does it; the caller disposes of it.
        /// </summary>
        internal static Timer AnswerOptions(string button, params string[] choices)
        {
            // Choices come as label/value pairs. Each combo box is found as the single one that
            // overlaps its label vertically, and Single throws if there is no match or more than
            // one.
            return StandInSession.AnswerDialog("选项", delegate(Form dialog)
            {
                for (int i = 0; i < choices.Length; i += 2)
                {
                    Label label = dialog.Controls.OfType<Label>().Single(l => l.Text == choices[i]);
                    ComboBox choice = dialog.Controls.OfType<ComboBox>().Single(c => c.Top < label.Bottom && c.Bottom > label.Top);
                    choice.SelectedItem = choices[i + 1];
                }
                dialog.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
            });
        }

        private static void ShowOptions(string button, params string[] choices)
        {
            // The timer is started before the modal window opens and must outlive it. The using
            // block disposes of it once ShowOptionDialog returns, or if it throws.
            using (AnswerOptions(button, choices))
            {
                UserManager.ShowOptionDialog(null);
            }
        }

        [Fact]
        public void OptionChangedInTheWindowIsAppliedSavedAndAnnounced()
        {
            int announced = 0;
            EventHandler onChanged = (sender, e) => announced++;
            UserManager.UserOptionsChanged += onChanged;
            try
            {
                ShowOptions("确定", "状态栏", "隐藏", "工具栏位置", "上边");
            }
            finally
            {
                // The handler is removed in finally, so other tests' counts never include this
                // test's announcements.
                UserManager.UserOptionsChanged -= onChanged;
            }

            Assert.Equal(1, announced);
            Assert.False(ApplicationOptions.Default.StatusBarVisible);
            Assert.Equal(BarDockStyle.Top, ApplicationOptions.Default.ToolBarMode);
            // A fresh instance loaded from the folder shows that the choice was written to disk,
            // not only held in memory.
            ApplicationOptions saved = new ApplicationOptions();
            saved.Load(userDirectory);
            Assert.False(saved.StatusBarVisible);
            Assert.Equal(BarDockStyle.Top, saved.ToolBarMode);
        }

        [Fact]
        public void CancelledOptionsWindowChangesNothing()
        {
            int announced = 0;
            EventHandler onChanged = (sender, e) => announced++;
            UserManager.UserOptionsChanged += onChanged;
            try
            {
                ShowOptions("取消", "状态栏", "隐藏");
            }
            finally
            {
                UserManager.UserOptionsChanged -= onChanged;
            }

            Assert.Equal(0, announced);
            Assert.True(ApplicationOptions.Default.StatusBarVisible);
            // Cancelling must leave no Options.xml in the user's folder.
            Assert.False(File.Exists(Path.Combine(userDirectory, "Options.xml")));
        }
    }
}
