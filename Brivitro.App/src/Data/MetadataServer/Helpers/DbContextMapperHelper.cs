using Brivitro.DataProcessing.CustomFields;
using Brivitro.Repository.EntityFrameworkModel.Customization;

namespace Brivitro.App.Data.MetadataServer.Helpers
{
    /// <summary>
    /// Copies values kept by the desktop program onto repository entities.
    /// </summary>
    public static class DbContextMapperHelper
    {
        /// <summary>
        /// Writes each custom field value of the container into the entity's column of the same
        /// name (field1 to field100). Definitions without a column name, or with a name that is no
        /// custom field column, are skipped; a null container changes nothing.
        /// </summary>
        public static void CopyCFsFromDesktop(CustomFieldsData entity, CustomFieldContainer customFields)
        {
            if (entity == null || customFields?.CustomFieldsData == null)
            {
                return;
            }

            foreach (var definition in customFields.CustomFieldsData)
            {
                string columnName = definition?.ColumnName;
                if (string.IsNullOrEmpty(columnName)
                    || !columnName.StartsWith(CustomFieldDefinition.FIELD_NAME_PREFIX, System.StringComparison.OrdinalIgnoreCase)
                    || !int.TryParse(columnName.Substring(CustomFieldDefinition.FIELD_NAME_PREFIX.Length), out int position)
                    || position < 1 || position > CustomFieldsData.FieldsCount)
                {
                    continue;
                }

                entity.Fields[position - 1] = definition.FieldValue;
            }
        }
    }
}
