/*
 * Chooses the text color for the hyperlinked image combo box: both DrawString overloads pick
 * either the link color or a normal color, then hand off to the base painter or draw the text
 * themselves. The choice depends on whether the view info has a live owner editor (OwnerEdit set)
 * or not. An owner editor shows the link color only while it has a value and a HyperlinkClicked
 * subscriber. Any exception drops back to the base drawing call.
 */
using System.Drawing;
using Brivitro.App.Tools.UI;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;

namespace Brivitro.App.UserControls.OverriddenControls.HyperlinkedControls
{
    public class HyperLinkedImageComboBoxEditPainter : ImageComboBoxEditPainter
    {
        public HyperLinkedImageComboBoxEditPainter()
        {
        }
        
        /// <summary>
        /// Writes the chosen color into the passed appearance's ForeColor and then lets the base
        /// painter draw. With no owner editor it draws the string itself, using a cached solid
        /// brush and the view info's default text options, so there only a null value keeps the
        /// normal color.
        /// </summary>
        protected override void DrawString(ControlGraphicsInfoArgs info, Rectangle bounds, string text, AppearanceObject appearance)
        {
            try
            {
                var viewInfo = info.ViewInfo as HyperLinkedImageComboBoxEditViewInfo;
                if (viewInfo.OwnerEdit != null)
                {
                    var imageComboBox = viewInfo.OwnerEdit as HyperLinkedImageComboBoxEdit;
                    appearance.ForeColor = imageComboBox.EditValue == null || !imageComboBox.HandlerSet
                        ? appearance.ForeColor
                        : IHyperLinkedEditor.HyperLinkForeColor;
                    base.DrawString(info, bounds, text, appearance);
                }
                else
                {
                    var color = viewInfo.EditValue == null ? appearance.ForeColor : IHyperLinkedEditor.HyperLinkForeColor;
                    var solidBrush = info.Cache.GetSolidBrush(color);
                    appearance.DrawString(info.Cache, text, bounds, appearance.Font, 
                        solidBrush,
                        appearance.GetStringFormat(info.ViewInfo.DefaultTextOptions));
                }
            }
            catch
            {
                base.DrawString(info, bounds, text, appearance);
            }
        }

        /// <summary>
        /// This overload receives an explicit fore color, and the incoming value is replaced rather
        /// than used. Unlike the other overload, an open popup also forces the skin's control fore
        /// color, so the edit text stops looking like a link while the list is dropped down.
        /// </summary>
        protected override void DrawString(ControlGraphicsInfoArgs info, Rectangle bounds, string text, AppearanceObject appearance, Color foreColor)
        {
            try
            {
                var viewInfo = info.ViewInfo as HyperLinkedImageComboBoxEditViewInfo;
                if (viewInfo.OwnerEdit != null)
                {
                    var imageComboBox = viewInfo.OwnerEdit as HyperLinkedImageComboBoxEdit;
                    foreColor = imageComboBox.EditValue == null || imageComboBox.IsPopupOpen || !imageComboBox.HandlerSet
                        ? SkinsManager.CurrentSkin.ControlForeColor :
                        IHyperLinkedEditor.HyperLinkForeColor;

                }
                else
                {
                    foreColor = viewInfo.EditValue == null ? SkinsManager.CurrentSkin.ControlForeColor : IHyperLinkedEditor.HyperLinkForeColor;
                }

                base.DrawString(info, bounds, text, appearance, foreColor);
            }
            catch
            {
                base.DrawString(info, bounds, text, appearance, foreColor);
            }
        }
    }
}
