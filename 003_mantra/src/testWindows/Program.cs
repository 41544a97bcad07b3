namespace testWindows
{
    internal static class Program
    {
        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
           
            // Must run before any form is created so application-wide display settings apply.
            ApplicationConfiguration.Initialize();
            // Closing the splash form ends the message loop and the application.
            Application.Run(new splash());
        }
    }
}
