/*
 * Keeps the layout the hyperlinked combo box needs to treat its displayed text as a link: the
 * rectangle the text itself covers inside the edit box, not the whole box. CalcViewInfo measures
 * and stores it on each layout pass, Clear resets it, and GetTextMouseRectangle measures it on
 * demand when it is still empty. The edit control reads TextRectangle for clicks and hovering, hit
 * tests go through LocationOverHyperlinkedText, and GetMouseCursor shows a hand over the link. The
 * default appearance gives the text the link color in a regular font.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Brivitro.App.Tools.UI;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.Utils.Controls;
using DevExpress.XtraEditors.Repository;

namespace Brivitro.App.UserControls.OverriddenControls.HyperlinkedControls
{
    public class HyperLinkedImageComboBoxEditViewInfo : ImageComboBoxEditViewInfo, IHyperLinkedViewInfo
    {
        /// <summary>
        /// Cached bounds of the measured display text, in the same coordinates as MaskBoxRect. It
        /// is Rectangle.Empty until CalcViewInfo runs and again after Clear, and Empty.Contains is
        /// false for every point, so hit tests miss until layout has stored a rectangle.
        /// </summary>
        private Rectangle textRectangle;
        public Rectangle TextRectangle
        {
            get
            {
                return textRectangle;
            }
        }

        public HyperLinkedImageComboBoxEditViewInfo(RepositoryItem item) : base(item)
        {
        }

        /// <summary>
        /// Shows the hand cursor only when there is a value. A standalone editor treats the whole
        /// mask box as the link, while an in-place editor narrows it to the measured text. Any
        /// exception falls through to the base cursor.
        /// </summary>
        public override System.Windows.Forms.Cursor GetMouseCursor(Point point)
        {
            try
            {
                if (!MaskBoxRect.IsEmpty)
                {
                    
                    if (InplaceType == InplaceType.Standalone)
                    {
                        if (EditValue != null && MaskBoxRect.Contains(point))
                        {
                            return DXCursors.GetCursor(System.Windows.Forms.Cursors.Hand);
                        }
                    }
                    else if (EditValue != null)
                    {
                        if (GetTextMouseRectangle().Contains(point))
                        {
                            return DXCursors.GetCursor(System.Windows.Forms.Cursors.Hand);
                        }

                    }
                }
            }
            catch
            {
                // ignored
            }

            return base.GetMouseCursor(point);
        }

        /// <summary>
        /// Returns the cached rectangle, or measures it now with a temporary graphics from GInfo.
        /// ReleaseGraphics sits in finally so the graphics is handed back even if measuring throws.
        /// Empty display text returns Empty without measuring, and that result is not cached.
        /// </summary>
        private Rectangle GetTextMouseRectangle()
        {
            try
            {
                if (!TextRectangle.IsEmpty)
                {
                    return TextRectangle;
                }
                if (string.IsNullOrEmpty(fDisplayText))
                {
                    return Rectangle.Empty;
                }
                var g = GInfo.AddGraphics(null);
                try
                {
                    textRectangle = CalcTextRectangle(g);
                }
                finally
                {
                    GInfo.ReleaseGraphics();
                }

                return textRectangle;

            }
            catch
            {
                return Rectangle.Empty;
            }
        }

        /// <summary>
        /// Builds a rectangle as wide as the measured text and as tall as the mask box. Example
        /// with MaskBoxRect.X 10, width 100 and text width 40: near alignment keeps X at 10, center
        /// gives 10 + (100 - 40) / 2 = 40, and the far edge gives 10 + 100 - 40 = 70.
        /// </summary>
        protected Rectangle CalcTextRectangle(Graphics g)
        {
            try
            {
                var size = CalcTextSizeCore(g, fDisplayText, MaskBoxRect.Width);
                var textRect = new Rectangle(MaskBoxRect.X, MaskBoxRect.Y, size.Width, MaskBoxRect.Height);
                // Equality binds tighter than ^. So the text goes to the right edge for Far
                // alignment left-to-right, or for Near and Center alignment right-to-left. Far
                // alignment under right-to-left stays at the left edge.
                if (PaintAppearance.TextOptions.HAlignment == HorzAlignment.Far ^ RightToLeft)
                {
                    textRect.X = MaskBoxRect.X + MaskBoxRect.Width - size.Width;
                }
                else
                {
                    if (PaintAppearance.TextOptions.HAlignment == HorzAlignment.Center)
                    {
                        textRect.X = MaskBoxRect.X + (MaskBoxRect.Width - size.Width) / 2;
                    }
                }

                return textRect;
            }
            catch
            {
                return Rectangle.Empty;
            }
        }

        /// <summary>
        /// Measures after the base layout pass; a failure stores Empty, so hit tests then miss.
        /// </summary>
        public override void CalcViewInfo(Graphics g)
        {
            base.CalcViewInfo(g);
            try
            {
                textRectangle = CalcTextRectangle(g);
            }
            catch
            {
                textRectangle = Rectangle.Empty;
            }
        }

        public override void Clear()
        {
            base.Clear();
            textRectangle = Rectangle.Empty;
        }

        /// <summary>
        /// Default look: the link color as fore color, and the base font (or the shared default
        /// font when there is none) in regular style from the DevExpress font cache. An error
        /// returns the base default unchanged.
        /// </summary>
        protected override AppearanceDefault CreateDefaultAppearance()
        {
            try
            {
                var app = base.CreateDefaultAppearance();
                var font = app.Font ?? AppearanceObject.DefaultFont;
                app.ForeColor = IHyperLinkedEditor.HyperLinkForeColor;
                app.Font = DevExpress.Utils.Drawing.ResourceCache.DefaultCache.GetFont(font, FontStyle.Regular);
                return app;
            }
            catch
            {
                return base.CreateDefaultAppearance();
            }
        }

        /// <summary>
        /// Tests against the cached rectangle only and never measures, so it is false until layout
        /// has stored a rectangle.
        /// </summary>
        public bool LocationOverHyperlinkedText(Point location)
        {
            return TextRectangle.Contains(location);
        }

        /// <summary>
        /// Returns the edit value as the link target when the point lies on the text, otherwise
        /// null; a null value also yields null.
        /// </summary>
        public object GetHyperlinkedObject(Point location)
        {
            if (LocationOverHyperlinkedText(location))
                return EditValue;
            return null;
        }
    }
}
