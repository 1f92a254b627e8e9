namespace Example
{
    using Notice;
    using System;

    /// <summary>
    /// The host's part: the POS main program opens the notice screen like this.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            new Run().Notice();
        }
    }
}
