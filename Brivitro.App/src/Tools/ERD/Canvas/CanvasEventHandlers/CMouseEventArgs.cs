using System;
using System.Drawing;
using System.Windows.Forms;

namespace Brivitro.App.Tools.ERD.Canvas.CanvasEventHandlers
{
    /// <summary>
    /// Mouse event data for the ERD canvas: the pressed button and the location in diagram
    /// coordinates rather than control coordinates.
    /// </summary>
    public class CMouseEventArgs : EventArgs
    {
        public CMouseEventArgs(MouseButtons button, Point location)
        {
            Button = button;
            Location = location;
        }

        public MouseButtons Button { get; private set; }

        public Point Location { get; private set; }
    }
}
