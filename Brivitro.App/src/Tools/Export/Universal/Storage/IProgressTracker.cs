namespace Brivitro.App.Tools.Export.Universal.Storage
{
    /// <summary>
    /// Receives the progress of a long export and tells it when the user cancelled.
    /// </summary>
    public interface IProgressTracker
    {
        void Report(string message, int percent);

        bool IsCancellationRequested { get; }
    }
}
