/*
 * Paints the text of a hyperlink editor in the hyperlink color when the edit value is a
 * NodeForHyperLinkEdit, and in the current skin's control fore color otherwise. Both DrawString
 * overloads read that value from the owning editor when there is one, or from the view info itself
 * when there is none. Any exception falls back to the base painter.
 */
using Brivitro.Model.Data.OtherObjects;

using DevExpress.Utils;
using DevExpress.Utils.Drawing;

using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

using System.Drawing;

namespace Brivitro.App.UserControls.OverriddenControls.HyperlinkedControls;

public class JiraLabelHyperLinkEditPainter : HyperLinkEditPainter {
    public JiraLabelHyperLinkEditPainter() { }

    /// <summary>
    /// With an owner editor the chosen color is written into the passed appearance before the base
    /// call, so it stays on that AppearanceObject. Without one, the text is drawn directly with a
    /// cached solid brush and the string format built from the view info's default text options,
    /// and appearance.ForeColor is left as it was.
    /// </summary>
    protected override void DrawString(ControlGraphicsInfoArgs info, Rectangle bounds, string text, AppearanceObject appearance) {
        try {
            var viewInfo = info.ViewInfo as HyperLinkEditViewInfo;

            if (viewInfo.OwnerEdit != null) {
                appearance.ForeColor = viewInfo.OwnerEdit.EditValue is NodeForHyperLinkEdit ? IHyperLinkedEditor.HyperLinkForeColor : App.Tools.UI.SkinsManager.CurrentSkin.ControlForeColor;
                base.DrawString(info, bounds, text, appearance);
            } else {
                var foreColor = viewInfo.EditValue is NodeForHyperLinkEdit ? IHyperLinkedEditor.HyperLinkForeColor : App.Tools.UI.SkinsManager.CurrentSkin.ControlForeColor;
                var brush = info.Cache.GetSolidBrush(foreColor);
                appearance.DrawString(info.Cache, text, bounds, appearance.Font, brush, appearance.GetStringFormat(info.ViewInfo.DefaultTextOptions));
            }
        } catch {
            base.DrawString(info, bounds, text, appearance);
        }
    }

    /// <summary>
    /// The incoming foreColor argument is replaced by the NodeForHyperLinkEdit rule before it
    /// reaches the base painter.
    /// </summary>
    protected override void DrawString(ControlGraphicsInfoArgs info, Rectangle bounds, string text, AppearanceObject appearance, Color foreColor) {
        try {
            var viewInfo = info.ViewInfo as HyperLinkEditViewInfo;
            if (viewInfo.OwnerEdit != null) {
                foreColor = viewInfo.OwnerEdit.EditValue is NodeForHyperLinkEdit ? IHyperLinkedEditor.HyperLinkForeColor : App.Tools.UI.SkinsManager.CurrentSkin.ControlForeColor;
            } else {
                foreColor = viewInfo.EditValue is NodeForHyperLinkEdit ? IHyperLinkedEditor.HyperLinkForeColor : App.Tools.UI.SkinsManager.CurrentSkin.ControlForeColor;
            }

            base.DrawString(info, bounds, text, appearance, foreColor);
        } catch {
            base.DrawString(info, bounds, text, appearance, foreColor);
        }
    }
}
