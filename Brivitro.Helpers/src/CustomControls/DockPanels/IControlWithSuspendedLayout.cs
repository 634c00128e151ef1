namespace Brivitro.Helpers.CustomControls.DockPanels
{
    /// <summary>
    /// A control whose redrawing can be paused while many of its parts change, and resumed.
    /// </summary>
    public interface IControlWithSuspendedLayout
    {
        /// <summary>
        /// Pauses redrawing; true when it was paused by this call.
        /// </summary>
        bool SuspendDrawing();

        void ResumeDrawing();
    }
}
