namespace testWindows
{
    /// <summary>
    /// What the Windows Forms project template generates for newer frameworks, written out for net48.
    /// </summary>
    internal static class ApplicationConfiguration
    {
        public static void Initialize()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }
}
