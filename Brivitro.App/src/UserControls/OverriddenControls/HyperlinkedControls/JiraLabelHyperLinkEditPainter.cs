/*
 * Paints the label hyperlink editor with the base painter, adding no drawing.
 */
using DevExpress.XtraEditors.Drawing;

namespace Brivitro.App.UserControls.OverriddenControls.HyperlinkedControls
{
    public class JiraLabelHyperLinkEditPainter : BaseEditPainter
    {
        public JiraLabelHyperLinkEditPainter() { }
    }
}
