using Brivitro.App.Enums;
using Brivitro.DataProcessing.Synchronize.Classes;

namespace Brivitro.App.Tools
{
    /// <summary>
    /// Which documentation progress the navigation shows: all documentation, tables and columns,
    /// or one custom field; the column caption of the navigation's progress column goes with it.
    /// </summary>
    public class ProgressTypeModel
    {
        /// <summary>Progress of all documentation, the one shown until another is chosen.</summary>
        public static ProgressTypeModel DefaultProgressModel => new ProgressTypeModel(ProgressTypeEnum.AllDocumentations, "Progress");

        public ProgressTypeEnum Type { get; }

        /// <summary>The custom field whose progress is shown with SelectedCustomField; otherwise null.</summary>
        public CustomFieldRow CustomField { get; }

        /// <summary>The custom field's column name, by which its progress is read.</summary>
        public string FieldName => CustomField?.FieldName;

        /// <summary>Caption of the navigation's progress column.</summary>
        public string ColumnName { get; }

        public ProgressTypeModel(ProgressTypeEnum type, string columnName, CustomFieldRow customField = null)
        {
            Type = type;
            ColumnName = columnName;
            CustomField = customField;
        }
    }
}
