using System;
using System.Drawing;

namespace Brivitro.Helpers.CustomControls.DockPanels
{
    /// <summary>
    /// The point of a dock panel where its context menu was asked for.
    /// </summary>
    public class DockPanelPopupMenuShowingEventArgs : EventArgs
    {
        public DockPanelPopupMenuShowingEventArgs(Point point)
        {
            Point = point;
        }

        public Point Point { get; }
    }
}
