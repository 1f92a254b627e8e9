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
            this.Text = title;
            this.Font = new Font("微软雅黑", 12f);
            base.ClientSize = new Size(380, 160);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            base.TopMost = true;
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
