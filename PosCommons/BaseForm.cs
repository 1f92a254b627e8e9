namespace PosCommons.Moudule
{
    using System.Windows.Forms;

    /// <summary>
    /// Base of the program's module screens.
    /// </summary>
    public class BaseForm : Form
    {
    }

    /// <summary>
    /// Base of the program's main screen.
    /// </summary>
    public class BaseMainForm : Form
    {
    }
}
