using System.Windows.Forms;

namespace Brivitro.Helpers.Extensions
{
    /// <summary>
    /// Pausing and resuming the drawing of a control (its layout is suspended meanwhile).
    /// </summary>
    public static class ControlsExtensions
    {
        /// <summary>
        /// Stops laying out the control until ResumeDrawing; false when there is no control.
        /// </summary>
        public static bool SuspendDrawing(this Control control)
        {
            if (control == null)
            {
                return false;
            }

            control.SuspendLayout();
            return true;
        }

        /// <summary>
        /// Lays the control out again and redraws it.
        /// </summary>
        public static void ResumeDrawing(this Control control)
        {
            if (control == null)
            {
                return;
            }

            control.ResumeLayout(true);
            control.Refresh();
        }
    }
}
