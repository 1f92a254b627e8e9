namespace PosCommons.UI
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A tips window that does not block its caller. Once the caller sets second and enables
    /// timer1, it counts down each second and closes itself at zero.
    /// </summary>
    public class TipsDialog : Form
    {
        public static int second;
        public static TipsDialog dialog;
        public Timer timer1 = new Timer { Interval = 1000 };
        private Label countdown = new Label { Location = new Point(20, 90), Size = new Size(340, 30), TextAlign = ContentAlignment.MiddleRight };

        private TipsDialog(string title, string message)
        {
            base.Controls.Add(new Label { Text = message, Location = new Point(20, 20), Size = new Size(340, 60), TextAlign = ContentAlignment.MiddleCenter });
            base.Controls.Add(this.countdown);
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            NewMessageDialog.setLook(this, title, 130);
        }

        /// <summary>
        /// Replaces the open tips window, if any, so only one counts down the shared second.
        /// </summary>
        public static void show(string title, string message)
        {
            dialog?.Dispose();
            dialog = new TipsDialog(title, message);
            dialog.Show();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            second--;
            this.countdown.Text = second + " 秒后自动关闭";
            if (second <= 0)
            {
                this.timer1.Enabled = false;
                // Mono ignores Close while a modal screen is active; for a window opened with Show,
                // Close ends in Dispose anyway.
                base.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.timer1.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
