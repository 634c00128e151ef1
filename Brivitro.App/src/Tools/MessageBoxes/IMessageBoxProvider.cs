namespace Brivitro.App.Tools.MessageBoxes
{
    /// <summary>
    /// Shows errors and warnings to the user, in a window or on the console, depending on how the
    /// program runs.
    /// </summary>
    public interface IMessageBoxProvider
    {
        void ShowError(string message);

        void ShowError(string message, string title);

        void ShowException(System.Exception ex, string message);

        void ShowWarning(string message);
    }
}
