namespace Rentalor.Updater
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Contains the main method to start the application.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // Visual styles must be enabled before any control is created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Blocks until the main form closes.
            Application.Run(new MainForm());
        }
    }
}
