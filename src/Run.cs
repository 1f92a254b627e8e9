namespace Notice
{
    using System.Windows.Forms;

    public class Run
    {
        /// <summary>
        /// Opens the notice screen modally; the call returns only after the form closes,
        /// and the closed form is disposed.
        /// </summary>
        public void Notice()
        {
            NoticeWin win = new NoticeWin();
            win.TopLevel = true;
            win.TopMost = false;
            win.ShowDialog();
            win.Dispose();
        }
    }
}
