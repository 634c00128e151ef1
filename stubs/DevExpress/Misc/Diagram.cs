// Stand-in for the DevExpress WinForms control suite (XtraDiagram): a diagram surface as a plain double-buffered panel.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraDiagram
{
    public class DiagramControl : Panel
    {
        public DiagramControl()
        {
            DoubleBuffered = true;
            AutoScroll = true;
        }

        protected virtual DevExpress.XtraDiagram.ViewInfo.DiagramControlViewInfo CreateViewInfo() { return new DevExpress.XtraDiagram.ViewInfo.DiagramControlViewInfo(this); }
    }

    public class DiagramDefaultAppearances
    {
        public DiagramDefaultAppearances(DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel) { LookAndFeel = lookAndFeel; }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; }
        /// <summary>
        /// Both selection colours are always SystemColors.Highlight here, while the library takes
        /// them from the active skin.
        /// </summary>
        public virtual Color GetSelectionBorderColor() { return SystemColors.Highlight; }
        public virtual Color GetSelectionPartBackColor() { return SystemColors.Highlight; }
    }
}

namespace DevExpress.XtraDiagram.ViewInfo
{
    public class DiagramControlViewInfo
    {
        public DiagramControlViewInfo(DevExpress.XtraDiagram.DiagramControl owner) { Owner = owner; }
        public DevExpress.XtraDiagram.DiagramControl Owner { get; }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get { return DevExpress.LookAndFeel.UserLookAndFeel.Default; } }
        protected virtual DevExpress.XtraDiagram.DiagramDefaultAppearances CreateDefaultAppearances() { return new DevExpress.XtraDiagram.DiagramDefaultAppearances(DevExpress.LookAndFeel.UserLookAndFeel.Default); }
    }
}
