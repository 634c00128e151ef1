/*
 * Radio group view info that swaps in RadioImageButtonPainter: CreateRadioPainter returns a new
 * one, built from the control's LookAndFeel, on every call, whether or not the control is
 * printing.
 */
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;

namespace Brivitro.App.UserControls.RadioGroupWithImages;

public class RadioGroupWithImagesViewInfo : RadioGroupViewInfo
{
    public RadioGroupWithImagesViewInfo(RepositoryItem item) : base(item) { }

    protected override CheckObjectPainter CreateRadioPainter()
    {
        if (IsPrinting)
            CheckPainterHelper.GetPainter(DevExpress.LookAndFeel.ActiveLookAndFeelStyle.Flat);
        else
            CheckPainterHelper.GetPainter(LookAndFeel);
        return new RadioImageButtonPainter(LookAndFeel);
    }
}
