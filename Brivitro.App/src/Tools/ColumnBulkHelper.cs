/*
 * Builds a bulk input template by appending a tab-separated column for each visible custom field
 * of the given object type to the inherited Template.
 */
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace Brivitro.App.Tools
{
    public class ColumnBulkHelper : BulkHelper
    {
        /// <summary>
        /// Set Template with all visible custom fields.
        /// </summary>
        public void SetTemplate(DataProcessing.CustomFields.BaseCustomFieldsSupport customFieldsSupport, 
            Shared.Enums.SharedObjectTypeEnum.ObjectType objectType)
        {
            var customFields = customFieldsSupport.GetVisibleFields(objectType);

            foreach (var customField in customFields)
            {
                // Each call appends again, so calling it twice duplicates the columns.
                Template += "\t" + customField.Title;
            }
        }
    }
}
