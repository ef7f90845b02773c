namespace SDBExplorer
{
    /// <summary>
    /// Read from and written to Settings.xml in the working folder by the main window.
    /// </summary>
    public class Settings
    {
        public string Theme { get; set; }
    }
}
