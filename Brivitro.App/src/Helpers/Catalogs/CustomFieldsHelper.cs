/*
 * Links catalog attribute models to custom fields. One method loads all custom fields through the
 * shared unit of work. It keeps those visible for the table, column or procedure group the object
 * type belongs to, excludes the one titled "Owner", and keys the titles by column index.
 * UpdateCustomFieldsIds then matches each attribute's BrivitroField against those titles to set
 * its column index.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.App.Helpers.Catalogs
{
    public static class CustomFieldsHelper
    {
        public static Dictionary<int, string> GetCustomFieldsNamesByObjectType(ObjectType objectType)
        {
            // ToDictionary throws if two retained fields share a ColumnIndex.
            return StaticData.UnitOfWork.CustomField.GetCustomFields(null, false)
                .Select(x => new DataProcessing.Synchronize.Classes.CustomFieldRow(x))
                .Where(x => IsCustomFieldViableByObjectType(x, objectType) && ((SelectWithTitleObject)x).Title != "Owner")
                .ToDictionary(x => x.ColumnIndex, x => ((SelectWithTitleObject)x).Title);
        }

        private static bool IsCustomFieldViableByObjectType(
            DataProcessing.Synchronize.Classes.CustomFieldRow customField,
            ObjectType objectType)
        {
            // The groups are checked in order: tables, then columns, then procedures. A type
            // listed in several groups uses the first matching visibility flag. A type listed in
            // none is rejected.
            if (GetTypesStoredInTablesTable().Contains(objectType))
                return customField.TableVisibility;
            else if (GetTypesStoredInColumnsTable().Contains(objectType))
                return customField.ColumnVisibility;
            else if (GetTypesStoredInProceduresTable().Contains(objectType))
                return customField.ProcedureVisibility;

            return false;
        }


        /// <summary>
        /// Sets each model's CustomFieldColumnIndex to the first custom field whose title equals
        /// BrivitroField, or null if none matches. A null dictionary clears every index. Updates the
        /// list in place and returns the same list.
        /// </summary>
        public static List<CatalogAttributesModel> UpdateCustomFieldsIds(this List<CatalogAttributesModel> models, Dictionary<int, string> customFieldsds)
        {
            foreach (CatalogAttributesModel model in models)
            { 
                // Casting the key to int? makes a missing title yield null rather than 0. For
                // example, with {3:"Domain", 7:"Steward"}, the field "Steward" gives 7 and "Other"
                // gives null.
                model.CustomFieldColumnIndex =customFieldsds?.Where(x => x.Value == model.BrivitroField).Select(key => (int?)key.Key).FirstOrDefault();
            }
            return models;
        }
    }
}
