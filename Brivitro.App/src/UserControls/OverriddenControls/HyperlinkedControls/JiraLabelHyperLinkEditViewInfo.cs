/*
 * Supplies layout for the label hyperlink editor: a one-pixel left padding for the context image,
 * hit testing against the base view info's text rectangle, and a default color that marks only
 * node values as links.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Brivitro.App.Tools.UI;
using Brivitro.Model.Data.OtherObjects;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Repository;

namespace Brivitro.App.UserControls.OverriddenControls.HyperlinkedControls
{
    public class JiraLabelHyperLinkEditViewInfo : HyperLinkEditViewInfo, IHyperLinkedViewInfo
    {
        public JiraLabelHyperLinkEditViewInfo(RepositoryItem item) : base(item) { }
        public override Padding ContextImagePadding
        {
            get
            {
                return new Padding(1, 0, 0, 0);
            }
        }

        /// <summary>
        /// Returns the edit value when the point lies on the text rectangle computed by the base
        /// view info, otherwise null.
        /// </summary>
        public object GetHyperlinkedObject(Point location)
        {
            if (LocationOverHyperlinkedText(location))
                return EditValue;
            return null;
        }

        public bool LocationOverHyperlinkedText(Point location)
        {
            return TextRectangle.Contains(location);
        }

        protected override AppearanceDefault CreateDefaultAppearance()
        {
            try
            {
                var app = base.CreateDefaultAppearance();
                var font = app.Font ?? AppearanceObject.DefaultFont;
                // Only a NodeForHyperLinkEdit value gets the link color; any other value, null
                // included, uses the skin's control fore color. A failure returns the base
                // default.
                app.ForeColor = EditValue is NodeForHyperLinkEdit
                    ? IHyperLinkedEditor.HyperLinkForeColor
                    : SkinsManager.CurrentSkin.ControlForeColor;
                app.Font = DevExpress.Utils.Drawing.ResourceCache.DefaultCache.GetFont(font, FontStyle.Regular);
                return app;
            }
            catch
            {
                return base.CreateDefaultAppearance();
            }
        }
    }
}
