/*
 * Declares read queries for custom fields, their distinct values, classes and user options. Each
 * member accepts an optional DbTransaction.
 */
using Brivitro.Model.Data.CustomFields;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Select.CustomFields
{
    public interface ICustomFieldsCommands
    {
        /// <summary>
        /// customFieldsLimit is nullable here but required in GetDocumentationCustomFields.
        /// </summary>
        List<CustomFieldObject> GetCustomFields(int? customFieldsLimit, IEnumerable<int> classificatorCustomFields, bool joinClasificatorCustomFields, DbTransaction transaction = null);
        List<DocumentationCustomFieldObject> GetDocumentationCustomFields(int? databaseId, int customFieldsLimit, DbTransaction transaction = null);
        bool CheckIfCustomFieldExists(string title, DbTransaction transaction = null);
        List<string> GetCustomFieldDistinctValues(int customFieldId, DbTransaction transaction = null);
        List<CustomFieldClassObject> GetCustomFieldClasses(DbTransaction transaction = null);
        List<CustomFieldUserTypeObject> GetUsersForUserCustomField(DbTransaction transaction = null);
    }
}
