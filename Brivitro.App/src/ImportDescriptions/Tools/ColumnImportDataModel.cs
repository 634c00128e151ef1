/*
 * Holds one column's row in a description import. SetData copies the table id, column id, parent
 * object type, current title, current description and selected custom field values from a
 * ColumnObject, and ClearData resets the ids.
 */
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Brivitro.App.ImportDescriptions.Tools
{
    public class ColumnImportDataModel : TableColumnImportDataModel
    {
        [DisplayName("Column Id")]
        public int? ColumnId { get; set; }
        [DisplayName("Column Name")]
        public string ColumnName { get; set; }
        
        /// <summary>
        /// A column row is identified by its column id, not by the inherited table id.
        /// </summary>
        public override int? IdProperty => ColumnId;

        public override void ClearData()
        {
            base.ClearData();
            // The base reset runs first, so the table id and object type are reset along with the
            // column id.
            ColumnId = null;
        }

        public void SetData(ColumnObject data, IEnumerable<CustomFieldRowExtended> selectedCustomFields, SharedObjectTypeEnum.ObjectType parentType)
        {
            TableId = data.TableId;
            ColumnId = data.ColumnId;
            TableObjectType = parentType;
            Title.CurrentValue = data.Title;
            Description.CurrentValue = data.Description;
            SetCustomFields(selectedCustomFields, data);
        }
    }
}
