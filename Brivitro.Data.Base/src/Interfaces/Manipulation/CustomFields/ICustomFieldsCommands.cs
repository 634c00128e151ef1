/*
 * Write operations for custom fields and their per-object values. The bulk method receives a
 * ProgressSupport.UpdateProgress callback, whose returned CancelArgs lets the callback signal
 * cancellation back to the caller. It also takes a flag about rebuilding a dictionary.
 */
using Brivitro.Data.Base.Commands.Parameters.Delegates;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Model.Data.CustomFields;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.CustomFields
{
    public interface ICustomFieldsCommands
    {
        void InsertOrUpdateOrDeleteCustomFields(CustomField[] items, 
            bool rebuildDictionaryIfNecessary, 
            ProgressSupport.UpdateProgress updateProgressAction, 
            DbTransaction transaction = null);
        void InsertOrUpdateOrDeleteDocumentationCustomFields(DocumentationCustomField[] items,
            DbTransaction transaction = null);
        int? InsertCustomField(CustomField customField, DbTransaction transacion = null);
        void UpdateCustomFieldValues(int customFieldId, string objectType, int objectId, IEnumerable<string> fieldValues, DbTransaction transaction = null);
        void DeleteCustomFieldObjectsValuesByIds(int customFieldId, string objectType, ObjectId[] objectsIds, DbTransaction transaction = null);
        /// <summary>
        /// Values arrive as an array of (objectId, value) tuples, all for one custom field and one
        /// object type.
        /// </summary>
        void InsertCustomFieldValue(int customFieldId, string objectType, (int objectId, string value)[] values, DbTransaction transaction = null);
    }
}
