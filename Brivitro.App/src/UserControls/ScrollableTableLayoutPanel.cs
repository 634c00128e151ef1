using System.Windows.Forms;

namespace Brivitro.App.UserControls
{
    /// <summary>
    /// This <see cref="TableLayoutPanel"/> uses double buffering to draw without visual artifacts when scrolling focusing/hovering rows 
    /// </summary>
    public class ScrollableTableLayoutPanel : TableLayoutPanel
    {
        public ScrollableTableLayoutPanel()
        {
            // DoubleBuffered is protected, so only a subclass like this can set it.
            DoubleBuffered = true;
        }
    }
}
