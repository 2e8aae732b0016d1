namespace MelneDor
{
    internal static class Program
    {
        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Must run before the form below is created.
            ApplicationConfiguration.Initialize();
            Application.Run(new Form1());
        }
    }
}
