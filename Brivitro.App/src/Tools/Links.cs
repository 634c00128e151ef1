using System.Diagnostics;

namespace Brivitro.App.Tools
{
    /// <summary>
    /// Opens links in the user's default browser (or the program registered for the link).
    /// </summary>
    public static class Links
    {
        /// <summary>
        /// An empty link opens nothing.
        /// </summary>
        public static void OpenLink(string link)
        {
            if (string.IsNullOrWhiteSpace(link))
            {
                return;
            }

            Process.Start(new ProcessStartInfo(link) { UseShellExecute = true });
        }
    }
}
