using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using Brivitro.App.Classes.Synchronize;
using Brivitro.Shared.Enums;
using Brivitro.Shared.ObjectTypesSupport;
using DevExpress.Utils;
using DevExpress.Utils.Html;

namespace Brivitro.App.UserControls.Columns
{
    public partial class ColumnsUserControl
    {
        /// <summary>
        /// The focused column, for a link to it in the web catalog; null when no column row is
        /// focused.
        /// </summary>
        public ObjectTypeLinkParameters GetObjectForWeb()
        {
            if (GridView?.GetFocusedRow() is not ColumnRow columnRow || columnRow.Id == 0)
            {
                return null;
            }

            return new ObjectTypeLinkParameters
            {
                ObjectId = columnRow.Id,
                ObjectName = columnRow.DisplayName,
                ObjectType = SharedObjectTypeEnum.ObjectType.Column,
                ParentObjectType = columnRow.ParentObjectType
            };
        }

        /// <summary>
        /// The tooltip of a foreign key column: one line per relation, naming the referenced table
        /// and the referenced column of each column pair. Null when there is nothing to list.
        /// </summary>
        private static HtmlTemplate GetFKToolTipHtmlTemplate(IEnumerable<RelationRow> relations, ImageCollection images)
        {
            var lines = new List<string>();
            foreach (var relation in relations ?? Enumerable.Empty<RelationRow>())
            {
                string table = string.IsNullOrEmpty(relation.PKTableSchema)
                    ? relation.PKTableName
                    : relation.PKTableSchema + "." + relation.PKTableName;
                var pkColumns = (relation.Columns ?? new List<RelationColumnRow>())
                    .Select(x => x.ColumnPkDisplayName)
                    .Where(x => !string.IsNullOrEmpty(x));
                lines.Add("<div class=\"relation\">References <b>" + WebUtility.HtmlEncode(table) + "</b> ("
                          + WebUtility.HtmlEncode(string.Join(", ", pkColumns)) + ")</div>");
            }

            if (lines.Count == 0)
            {
                return null;
            }

            var template = new StringBuilder("<div class=\"fk-tooltip\">");
            lines.ForEach(x => template.Append(x));
            template.Append("</div>");
            return new HtmlTemplate(template.ToString(), ".fk-tooltip { padding: 4px; } .relation { padding: 2px 0; }");
        }
    }
}
