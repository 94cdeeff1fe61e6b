using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 密码输入框
    /// <remarks>
    /// 输入的字符以密码字符显示, 取出的密码为 SensitiveString
    /// </remarks>
    /// </summary>
    public class PasswordEdit : UserControl
    {
        private TextBox txtPassword;

        public PasswordEdit()
        {
            // The form that hosts the box sets a transparent back colour.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            txtPassword = new TextBox();
            txtPassword.Dock = DockStyle.Fill;
            txtPassword.UseSystemPasswordChar = true;
            Controls.Add(txtPassword);
        }

        /// <summary>
        /// 获取或设置最大输入长度, 0 为不限
        /// </summary>
        [DefaultValue(0)]
        public int MaxLength
        {
            get { return txtPassword.MaxLength; }
            set { txtPassword.MaxLength = value == 0 ? short.MaxValue : value; }
        }

        /// <summary>
        /// 取出输入的密码, 没有输入时为 null
        /// </summary>
        public SensitiveString GetPassword()
        {
            if (txtPassword.TextLength == 0)
            {
                return null;
            }
            return new SensitiveString(txtPassword.Text);
        }

        protected override void OnGotFocus(System.EventArgs e)
        {
            base.OnGotFocus(e);
            txtPassword.Focus();
        }
    }
}
