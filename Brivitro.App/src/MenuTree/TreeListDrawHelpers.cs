/*
 * Custom-draw routines for tree-list cells and rows: a rounded count badge at a cell's right edge,
 * a round workflow-status dot, and a labelled horizontal separator. Each one works only from the
 * bounds and graphics cache passed in by the draw event. Fonts, pens and brushes come from the
 * cache, and colours come from the current skin.
 */
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Extensions;
using DevExpress.XtraTreeList;
using Brivitro.App.Tools.UI;
using System;
using System.Drawing;
using System.Drawing.Text;

namespace Brivitro.App.MenuTree
{
    internal static class TreeListDrawHelpers
    {
        /// <summary>
        /// Gap between the badge and the cell's right edge.
        /// </summary>
        private const int MARGIN_RIGHT = 4;
        /// <summary>
        /// Inset of the status dot from the cell's short sides.
        /// </summary>
        private const int STATUS_PADDING = 5;

        /// <summary>
        /// Shows just the count, since filtered and total are equal and the fraction isn't forced.
        /// </summary>
        public static void DrawBadge(CustomDrawNodeCellEventArgs e, int childrenCount)
        {
            DrawBadge(e, childrenCount, childrenCount, false);
        }

        /// <summary>
        /// The text is a single number only when both counts match and forceSomeOfSome is false;
        /// otherwise it is "filtered/total", e.g. 3 of 10 gives "3/10", and the default true shows
        /// "5/5" even for equal counts.
        /// </summary>
        public static void DrawBadge(CustomDrawNodeCellEventArgs e, int filteredChildrenCount, int childrenCount, bool forceSomeOfSome = true)
        {
            // value
            var value = childrenCount == filteredChildrenCount && !forceSomeOfSome ? $"{childrenCount}" : $"{filteredChildrenCount}/{childrenCount}";

            var bounds = e.Bounds;

            // font
            var font = e.Cache.GetFont(new Font("Tahoma", 8.25f), FontStyle.Regular);

            // text color
            var foreColor = e.Cache.GetSolidBrush(SkinsManager.CurrentSkin.ControlForeColor);

            // width & height
            var size = e.Cache.Graphics.MeasureString(value, font).ToSize();

            // padding
            const int horizontalPadding = 3;
            const int verticalPadding = 2;

            // badge width
            var width = Math.Max(size.Width + 2 * horizontalPadding, 22);

            // badge height
            var height = size.Height + 2 * verticalPadding;

            // bounds
            var bounds2 = new Rectangle
            {
                X = bounds.X + bounds.Width - width - MARGIN_RIGHT,
                Y = bounds.Y + ((bounds.Height - height) >> 1),
                Width = width,
                Height = height
            };

            // background
            e.Cache.DrawRoundedRectangle(SkinsManager.CurrentSkin.TreeListBadgeBackColor, 1, bounds2, new CornerRadius(4));

            // text
            e.Cache.DrawString(value, font, foreColor, bounds2, format);
        }

        /// <summary>
        /// The diameter is the shorter side minus padding on both sides, and centerSpace is half of
        /// what the longer side leaves over the diameter. The dot sits at the padding on the short
        /// axis and is centred on the long one; e.g. 40×20 bounds give diameter 10, centerSpace 15
        /// and the dot at (X+15, Y+5).
        /// </summary>
        public static void DrawWorkflowStatusColor(CustomDrawNodeCellEventArgs e, Color color)
        {
            var bounds = e.Bounds;
            var diameter = Math.Min(bounds.Width, bounds.Height) - STATUS_PADDING * 2;
            var centerSpace = (Math.Max(bounds.Width, bounds.Height) - diameter)/2;
            // Cells too small for the padding draw nothing.
            if (diameter < 0 || centerSpace < 0)
            {
                return;
            }
            var startingPoint = bounds.X + STATUS_PADDING;
            var verticalCenterPadding = bounds.Y + STATUS_PADDING;
            switch (bounds.Width-bounds.Height)
            {
                case < 0:
                    // taller than wide
                    var statusBoundsVertical = new Rectangle(new Point(startingPoint, bounds.Y + centerSpace),
                        new Size(diameter, diameter));

                    e.Cache.FillEllipse(color, statusBoundsVertical);
                    break;

                // For a square cell centerSpace equals STATUS_PADDING, so both offsets are the
                // padding.
                case 0:
                    // perfectly fit
                    var statusBoundsEqual = new Rectangle(new Point(startingPoint, verticalCenterPadding),
                        new Size(diameter, diameter));                   

                    e.Cache.FillEllipse(color, statusBoundsEqual);
                    break;

                default:
                    // wider than tall
                    var statusBoundsHorizontal = new Rectangle(new Point(bounds.X + centerSpace, verticalCenterPadding),
                        new Size(diameter, diameter));

                    e.Cache.FillEllipse(color, statusBoundsHorizontal);
                break;
            }
        }

        public static void DrawSeparator(string name, CustomDrawRowEventArgs e)
        {
            var bounds = e.Bounds;
            var cache = e.Cache;
            DrawSeparator(name, bounds, cache);
        }

        /// <summary>
        /// A line spans the bounds at mid-height, inset 10 pixels each side, then a
        /// background-coloured box 10 pixels wider than the text is filled at the centre and the
        /// text is drawn on top; this order is what cuts the gap in the line.
        /// </summary>
        public static void DrawSeparator(string name, Rectangle bounds, GraphicsCache cache)
        {

            var yCenter = bounds.Y + bounds.Height / 2;

            var font = cache.GetFont(new Font("Tahoma", 8.5f), FontStyle.Regular);
            var linePen = cache.GetPen(SkinsManager.CurrentSkin.ControlForeColor, 1);
            var foreColor = cache.GetSolidBrush(SkinsManager.CurrentSkin.ControlForeColor);
            var backColor = cache.GetSolidBrush(SkinsManager.CurrentSkin.ControlBackColor);
            var stringFormat = new StringFormat()
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };

            var nameWidth = cache.Graphics.MeasureString(name, font).ToSize();

            const int horizontalPadding = 10;
            cache.DrawLine(linePen, new Point(bounds.X + horizontalPadding, yCenter), new Point(bounds.X + bounds.Width - horizontalPadding, yCenter));

            const int textHorizontalPadding = 10;
            cache.FillRectangle(backColor, bounds.GetCenterRect(new Size(nameWidth.Width + textHorizontalPadding, nameWidth.Height)));
            cache.DrawString(name, font, foreColor, bounds, stringFormat);
        }

        /// <summary>
        /// Centred format for badge text, kept static so each draw reuses the same instance.
        /// </summary>
        private static readonly StringFormat format = new StringFormat
        {
            Alignment = StringAlignment.Center,
            LineAlignment = StringAlignment.Center
        };
    }
}
