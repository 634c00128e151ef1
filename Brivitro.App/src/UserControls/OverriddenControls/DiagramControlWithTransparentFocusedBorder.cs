/*
 * Replaces the diagram's view info with one whose default appearances report Color.Transparent for
 * the selection border and the selection part background, so selected and focused items are drawn
 * without a visible outline or fill. The control creates the custom view info, which creates the
 * custom appearances from its LookAndFeel; all other colors still come from the base appearances.
 */
using DevExpress.XtraDiagram;
using DevExpress.XtraDiagram.ViewInfo;
using System.Drawing;

namespace Brivitro.App.UserControls.OverriddenControls
{
    public class DiagramControlWithTransparentFocusedBorder: DiagramControl
    {
        protected override DiagramControlViewInfo CreateViewInfo()
        {
            return new DiagramControlWithTransparentFocusedBorderViewInfo(this);
        }
    }
    public class DiagramControlWithTransparentFocusedBorderViewInfo : DiagramControlViewInfo
    {
        public DiagramControlWithTransparentFocusedBorderViewInfo(DiagramControl owner) : base(owner)
        {
        }

        protected override DiagramDefaultAppearances CreateDefaultAppearances()
        {
            return new DiagramWithTransparentFocusedBorderDefaultAppearances(this.LookAndFeel);
        }
    }
    public class DiagramWithTransparentFocusedBorderDefaultAppearances : DiagramDefaultAppearances
    {
        public DiagramWithTransparentFocusedBorderDefaultAppearances(DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel) : base(lookAndFeel)
        {
        }

        public override Color GetSelectionBorderColor()
        {
            return Color.Transparent;
        }

        public override Color GetSelectionPartBackColor()
        {
            return Color.Transparent;
        }
    }
}
