/*
 * Builds the custom-field dictionaries that ICustomFieldsDataAccess targets receive from import
 * rows or ordinal-indexed field data, and maps a not-deleted flag to the status value callers pass
 * on.
 */
using Brivitro.DataProcessing.Synchronize;
using Brivitro.DataProcessing.Synchronize.Classes;
using Brivitro.Import.Models;
using Brivitro.Model.Data.Common.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Data.MetadataServer
{
    public static class CommonDBSupport
    {
        /// <summary>
        /// Returns "D" only when notDeletedOnly is true; otherwise it returns null, so callers get
        /// no status value.
        /// </summary>
        public static string GetNotStatusValue(bool notDeletedOnly)
        {
            string result = null;
            if (notDeletedOnly)
            {
                result = "D";
            }

            return result;
        }

        public static void SetCustomFields(this ICustomFieldsDataAccess destination, BaseRow row)
        {
            // If CustomFields or CustomFieldsData is null, the chain yields null and the
            // destination receives null. Entries with no CustomField are dropped, and ToDictionary
            // throws when two entries share a FieldName.
            var customFields = row.CustomFields?.CustomFieldsData?.Where(x => x?.CustomField != null)?.ToDictionary(x => ((CustomFieldRow)x.CustomField).FieldName, x => ((CustomFieldRow)x.CustomField).GetCustomFieldWithValue(x.FieldValue));
            destination.SetCustomFields(customFields);
        }

        public static void SetCustomFields(this ICustomFieldsDataAccess destination, Brivitro.Model.Data.Common.CustomFields.CustomFieldsData row)
        {
            var customFields = new Dictionary<string, Brivitro.Model.Data.CustomFields.CustomFieldWithValue>();
            // Active positions look one-based while GetFieldName takes an index, hence the minus
            // one: position 3 reads name index 2 but field position 3. A null name becomes "", and
            // Add throws on a repeated key.
            foreach(var ordinalPosition in ((Brivitro.Model.Data.Common.CustomFieldsBase.CustomFieldsDataBase<string>)row).GetActiveFieldsOrdinalPositions())
            {
                customFields.Add(Brivitro.Model.Data.Common.CustomFieldsBase.CustomFieldsDataBase<string>.GetFieldName(ordinalPosition - 1) ?? "",
                    new Brivitro.Model.Data.CustomFields.CustomFieldWithValue((Brivitro.Model.Data.CustomFields.CustomField)null, ((Brivitro.Model.Data.Common.CustomFieldsBase.CustomFieldsDataBase<string>)row).GetFieldByOrdinalPosition(ordinalPosition)));
            }
            destination.SetCustomFields(customFields);
        }


        public static void SetCustomFields(this ICustomFieldsDataAccess destination, ObjectRow row)
        {
            // Same projection as the BaseRow overload: null collections pass null through, and a
            // duplicate FieldName throws.
            var customFields = row.CustomFields?.CustomFieldsData?.Where(x => x?.CustomField != null)?.ToDictionary(x => ((CustomFieldRow)x.CustomField).FieldName, x => ((CustomFieldRow)x.CustomField).GetCustomFieldWithValue(x.FieldValue));
            destination.SetCustomFields(customFields);
        }
    }
}
