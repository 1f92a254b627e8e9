namespace PosCommons.UI
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A modal message with an icon for its style and an OK button.
    /// </summary>
    public class NewMessageDialog : Form
    {
        public enum MessageDialogStyle { Warning, Question }

        private NewMessageDialog(string title, MessageDialogStyle style, string message)
        {
            Button ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Location = new Point(140, 100), Size = new Size(100, 40) };
            Icon icon = (style == MessageDialogStyle.Warning) ? SystemIcons.Warning : SystemIcons.Question;
            base.Controls.Add(new PictureBox { Image = icon.ToBitmap(), Location = new Point(24, 30), Size = new Size(32, 32) });
            base.Controls.Add(new Label { Text = message, Location = new Point(70, 16), Size = new Size(290, 60), TextAlign = ContentAlignment.MiddleLeft });
            base.Controls.Add(ok);
            base.AcceptButton = ok;
            setLook(this, title, 160);
        }

        /// <summary>
        /// The look the program's dialogs share.
        /// </summary>
        internal static void setLook(Form dialog, string title, int height)
        {
            dialog.Text = title;
            dialog.Font = new Font("微软雅黑", 12f);
            dialog.ClientSize = new Size(380, height);
            dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
            dialog.MaximizeBox = false;
            dialog.MinimizeBox = false;
            dialog.ShowInTaskbar = false;
            dialog.StartPosition = FormStartPosition.CenterScreen;
            dialog.TopMost = true;
        }

        public static void showDialog(string title, MessageDialogStyle style, string message)
        {
            using (NewMessageDialog dialog = new NewMessageDialog(title, style, message))
            {
                dialog.ShowDialog();
            }
        }
    }
}
