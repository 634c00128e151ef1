using DevExpress.XtraBars.Docking;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Brivitro.Helpers.CustomControls.DockPanels
{
    /// <summary>
    /// A dock panel whose caption is kept apart (NotHiddenCaption) and applied with RefreshCaption,
    /// that tells when it is shown or hidden and when its context menu is asked for.
    /// </summary>
    public class CustomDockPanel : DockPanel
    {
        /// <summary>
        /// Raised when the panel is shown or hidden.
        /// </summary>
        public event EventHandler VisibilityChanged;

        /// <summary>
        /// Raised on a right click on the panel, with the point clicked.
        /// </summary>
        public event EventHandler<DockPanelPopupMenuShowingEventArgs> PopupMenuShowing;

        /// <summary>
        /// The caption the panel shows while it is not hidden.
        /// </summary>
        public string NotHiddenCaption { get; set; }

        public void RefreshCaption()
        {
            Caption = NotHiddenCaption ?? string.Empty;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            VisibilityChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Right)
            {
                PopupMenuShowing?.Invoke(this, new DockPanelPopupMenuShowingEventArgs(e.Location));
            }
        }
    }
}
