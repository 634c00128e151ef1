using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.MenuTree;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.DataProfiling;
using Brivitro.Shared.Enums;
using Brivitro.CustomMessageBox;
using DevExpress.Utils.Drawing;

namespace Brivitro.App.DataProfiling.Tools
{
    /// <summary>
    /// What can be profiled, and the small charts drawn in the columns grid from profiling
    /// results.
    /// </summary>
    public static class DataProfilingUtils
    {
        private static readonly Color NullColor = Color.FromArgb(160, 160, 160);
        private static readonly Color EmptyColor = Color.FromArgb(230, 170, 60);
        private static readonly Color DistinctColor = Color.FromArgb(70, 130, 200);
        private static readonly Color NonDistinctColor = Color.FromArgb(120, 180, 120);
        private static readonly Color ValueColor = Color.FromArgb(70, 130, 200);

        /// <summary>
        /// Tables and views (objects kept in the tables table) hold rows, so only they can be
        /// profiled.
        /// </summary>
        public static bool ObjectCanBeProfiled(SharedObjectTypeEnum.ObjectType? objectType)
        {
            return SharedObjectTypeEnum.IsTableLikeObject(objectType);
        }

        public static bool ObjectCanBeProfiled(RegularObjectForSummaryView dataObject)
        {
            return dataObject != null && ObjectCanBeProfiled(dataObject.ObjectTypeEnum);
        }

        /// <summary>
        /// A saved top-level column of a table or view; nested columns (e.g. of documents) have no
        /// values of their own to profile.
        /// </summary>
        public static bool ObjectCanBeProfiled(ColumnRow columnRow)
        {
            return columnRow != null
                   && columnRow.Id > 0
                   && columnRow.ParentId == null
                   && ObjectCanBeProfiled(columnRow.ParentObjectType ?? SharedObjectTypeEnum.ObjectType.Table);
        }

        /// <summary>
        /// A tree node of a table or view that belongs to a documentation.
        /// </summary>
        public static bool NodeCanBeProfiled(DBTreeNode dbTreeNode)
        {
            return dbTreeNode != null
                   && ObjectCanBeProfiled(dbTreeNode.ObjectType)
                   && dbTreeNode.GetClosestParentNodeOfType(SharedObjectTypeEnum.ObjectType.Database) != null;
        }

        /// <summary>
        /// Whether the licence includes the connector of the database type, so the program may
        /// connect to it; when it does not, the user is told so (with the given message, if any).
        /// </summary>
        public static bool IsConnectorInLicense(SharedDatabaseTypeEnum.DatabaseType? databaseType, string message, Form owner)
        {
            if (databaseType is SharedDatabaseTypeEnum.DatabaseType type && Brivitro.App.Licences.Connectors.HasDatabaseTypeConnector(type))
            {
                return true;
            }

            CustomMessageBoxForm.Show(message ?? "Your licence does not include the connector of this database, so the program cannot connect to it.",
                "Licence", MessageBoxButtons.OK, MessageBoxIcon.Information, owner: owner);
            return false;
        }

        /// <summary>
        /// One bar split by how the column's rows are filled: null, empty, distinct and repeated
        /// values, each part as wide as its share of the rows. Draws nothing without a row count.
        /// </summary>
        public static void ShowRowDistributionSparklines(GraphicsCache cache, Rectangle bounds, ColumnProfiledDataObject profiledColumn)
        {
            if (cache?.Graphics == null || profiledColumn?.RowCount is not > 0 || bounds.Width <= 0 || bounds.Height <= 0)
            {
                return;
            }

            double rowCount = profiledColumn.RowCount.Value;
            var parts = new List<(long? Rows, Color Color)>
            {
                (profiledColumn.ValuesNullRowCount, NullColor),
                (profiledColumn.ValuesEmptyRowCount, EmptyColor),
                (profiledColumn.ValuesDistinctRowCount, DistinctColor),
                (profiledColumn.ValuesNondistinctRowCount, NonDistinctColor)
            };

            Rectangle bar = Rectangle.Inflate(bounds, -2, -3);
            int x = bar.Left;
            foreach (var part in parts.Where(p => p.Rows > 0))
            {
                int width = (int)Math.Round(bar.Width * Math.Min(1.0, part.Rows.Value / rowCount));
                width = Math.Min(width, bar.Right - x);
                if (width <= 0)
                {
                    continue;
                }

                cache.Graphics.FillRectangle(cache.GetSolidBrush(part.Color), x, bar.Top, width, bar.Height);
                x += width;
            }

            if (!string.IsNullOrEmpty(profiledColumn.TextForSparkLine))
            {
                TextRendererDrawCentered(cache.Graphics, profiledColumn.TextForSparkLine, bar);
            }
        }

        /// <summary>
        /// A small column chart of the given row counts (e.g. of the most frequent values), the
        /// highest bar filling the cell's height; the first value's bar starts at the given
        /// index.
        /// </summary>
        public static void DrawValuesSparklines(IList<long?> rowCounts, GraphicsCache cache, Rectangle bounds, int startIndex)
        {
            if (cache?.Graphics == null || rowCounts == null || rowCounts.Count == 0 || bounds.Width <= 0 || bounds.Height <= 0)
            {
                return;
            }

            var values = rowCounts.Skip(Math.Max(0, startIndex)).Select(x => x ?? 0).ToList();
            long max = values.Count == 0 ? 0 : values.Max();
            if (max <= 0)
            {
                return;
            }

            Rectangle area = Rectangle.Inflate(bounds, -2, -2);
            float barWidth = (float)area.Width / values.Count;
            Brush brush = cache.GetSolidBrush(ValueColor);
            for (int i = 0; i < values.Count; i++)
            {
                float height = area.Height * (float)values[i] / max;
                cache.Graphics.FillRectangle(brush, area.Left + i * barWidth, area.Bottom - height, Math.Max(1f, barWidth - 1f), height);
            }
        }

        private static void TextRendererDrawCentered(Graphics graphics, string text, Rectangle bounds)
        {
            using var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
            using var font = new Font(FontFamily.GenericSansSerif, 7.5f);
            graphics.DrawString(text, font, Brushes.White, bounds, format);
        }
    }
}
