/*
 * Presents one primary key column suggestion as a selectable row. Column details are read live
 * from the wrapped suggestion. Selection is allowed only while the suggestion has no approval
 * decision.
 */
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Model.Data.StewardHub.Models;
using Brivitro.App.StewardHub.Interfaces;

namespace Brivitro.App.StewardHub.Models
{
    public class TableSuggestionRow : IStewardHubBaseRow, ISelectable
    {
        public string KeyName { get; set; }
        public string ColumnName => ColumnPKSuggestion.ColumnName;
        public NodeForHyperLinkEdit ObjectNode { get; }
        public NodeForHyperLinkEdit DocumentationNode { get; }
        public SuggestionsColumns ColumnPKSuggestion { get; set; }
        public string ColumnDataType => ColumnPKSuggestion.ColumnDataType;
        public bool? ColumnIsNullable => ColumnPKSuggestion.ColumnIsNullable;
        public bool? ColumnIsIdentity => ColumnPKSuggestion.ColumnIsIdentity;
        public bool CanBeSelected => IsApproved == null;
        public bool IsSelected
        {
            get => isSelected;
            set
            {
                // Only turning selection on is blocked: once IsApproved holds true or false,
                // setting true is ignored, while setting false always clears the flag. A row that
                // is already selected stays selected if IsApproved is set afterwards.
                if (value && !CanBeSelected)
                {
                    return;
                }
                isSelected = value;
            }
        }
        public bool? IsApproved { get; set; }

        private bool isSelected;

        public TableSuggestionRow(SuggestionsColumns columnPKSuggestion)
        {
            ColumnPKSuggestion = columnPKSuggestion;

            // Falls back to a generated name when PkName is null; for example, object Orders with
            // column OrderId gives PK_Orders_OrderId.
            KeyName = columnPKSuggestion.PkName ??
                      ("PK_" + columnPKSuggestion.ObjectName + "_" + columnPKSuggestion.ColumnName);

            ObjectNode = columnPKSuggestion.CreateObjectNode();
            DocumentationNode = columnPKSuggestion.CreateDocumentationNode();
            IsSelected = false;
        }
    }
}
