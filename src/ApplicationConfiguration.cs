namespace MelneDor
{
    internal static class ApplicationConfiguration
    {
        /// <summary>
        ///  Initializes the application configuration.
        /// </summary>
        public static void Initialize()
        {
            Application.EnableVisualStyles();
            // These must run before the first window is created; afterwards
            // SetCompatibleTextRenderingDefault throws.
            Application.SetCompatibleTextRenderingDefault(false);
#if !NETFRAMEWORK
            Application.SetHighDpiMode(HighDpiMode.SystemAware);
#endif
        }
    }
}
