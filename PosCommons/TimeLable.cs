namespace PosCommons.UI
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Shows the current date and time, updated each second.
    /// </summary>
    public class TimeLable : Label
    {
        private Timer timer = new Timer { Interval = 1000 };

        public TimeLable()
        {
            base.TextAlign = ContentAlignment.MiddleRight;
            this.showTime(this, EventArgs.Empty);
            this.timer.Tick += new EventHandler(this.showTime);
            this.timer.Start();
        }

        private void showTime(object sender, EventArgs e)
        {
            this.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
