/*
 * Extension helpers that look up an object type's entry in ObjectTypesStrategy and expose it as a
 * specific support interface. They also derive column captions from the UI support's default
 * column name: lower-cased, capitalised, or made plural.
 */
using Brivitro.App.ObjectTypesSupport;
using Brivitro.App.ObjectTypesSupport.Interfaces;
using Brivitro.App.ObjectTypesSupport.ObjectTypes;
using Brivitro.Model.ObjectTypesSupport;
using Brivitro.Shared.Enums;
using Brivitro.Shared.ObjectTypesSupport;
using Brivitro.Shared.Tools.Extensions;
using System;

namespace Brivitro.App.Helpers.Enums
{
    public static class ObjectTypeHelper
    {
        public static IObjectTypeSupport GetSupport(this SharedObjectTypeEnum.ObjectType objectType)
        {
            // `as` gives null when the registered support does not implement the requested
            // interface, so callers must check the result before use.
            return ObjectTypesStrategy.ObjectTypes[objectType] as IObjectTypeSupport;
        }

        public static IObjectTypeDataLineageSupport GetDataLineageSupport(this SharedObjectTypeEnum.ObjectType objectType)
        {
            return ObjectTypesStrategy.ObjectTypes[objectType] as IObjectTypeDataLineageSupport;
        }

        public static IObjectTypeProfilingSupport GetProfilingSupport(this SharedObjectTypeEnum.ObjectType objectType)
        {
            return ObjectTypesStrategy.ObjectTypes[objectType] as IObjectTypeProfilingSupport;
        }

        public static IObjectTypeUISupport GetUISupport(this SharedObjectTypeEnum.ObjectType objectType)
        {
            return ObjectTypesStrategy.ObjectTypes[objectType] as IObjectTypeUISupport;
        }

        public static IObjectTypeNodeTypeSupport GetObjectTypeNodeSupport(this SharedObjectTypeEnum.ObjectType objectType)
        {
            return ObjectTypesStrategy.ObjectTypes[objectType] as IObjectTypeNodeTypeSupport;
        }

        public static IObjectTypeExportSupport GetExportSupport(this SharedObjectTypeEnum.ObjectType objectType)
        {
            return ObjectTypesStrategy.ObjectTypes[objectType] as IObjectTypeExportSupport;
        }

        public static IFeedbackSupportShared GetFeedbackSupport(this SharedObjectTypeEnum.ObjectType objectType)
        {
            // Feedback and following support are read from the entry's shared support object
            // rather than from the entry itself.
            return ObjectTypesStrategy.ObjectTypes[objectType].SharedObjectTypeSupport as IFeedbackSupportShared;
        }

        public static IFollowingSupportShared GetFollowingSupport(this SharedObjectTypeEnum.ObjectType objectType)
        {
            return ObjectTypesStrategy.ObjectTypes[objectType].SharedObjectTypeSupport as IFollowingSupportShared;
        }

        public static IObjectTypeSearchSupport GetSearchSupport(this SharedObjectTypeEnum.ObjectType objectType)
        {
            return ObjectTypesStrategy.ObjectTypes[objectType] as IObjectTypeSearchSupport;
        }

        public static string GetObjectColumnSubtypeStringIfExists(SharedObjectTypeEnum.ObjectType objectType)
        {
            // Upper-cases the UI default column name and parses it as a column subtype. If that
            // subtype has no string form, the result is the generic column type string instead.
            SharedObjectSubtypeEnum.ObjectSubtype objectSubtype = SharedObjectSubtypeEnum.StringToType(SharedObjectTypeEnum.ObjectType.Column, GetUISupport(objectType)?.NewColumnDefaultName?.ToUpper());
            string subtypeStringExists = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, objectSubtype);
            return string.IsNullOrWhiteSpace(subtypeStringExists) ? SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column) : subtypeStringExists;
        }

        public static string GetObjectNewColumnDefaultName(SharedObjectTypeEnum.ObjectType objectType)
        {
            // Null when the type has no UI support or no default name; the helpers below keep that
            // null through their ?. chains.
            return ObjectTypeHelper.GetUISupport(objectType)?.NewColumnDefaultName;
        }

        public static string GetObjectNewColumnDefaultNameToLower(SharedObjectTypeEnum.ObjectType objectType)
        {
            return ObjectTypeHelper.GetObjectNewColumnDefaultName(objectType)?.ToLower();
        }

        public static string GetObjectNewColumnDefaultNameToLowerPlurar(SharedObjectTypeEnum.ObjectType objectType)
        {
            return ObjectTypeHelper.GetTextAsPlurar(ObjectTypeHelper.GetObjectNewColumnDefaultName(objectType)?.ToLower());
        }

        public static string GetObjectColumnTextFirstLetterToUpper(SharedObjectTypeEnum.ObjectType objectType)
        {
            var result = GetObjectNewColumnDefaultNameToLower(objectType);
            return result?.FirstLetterToUpper();
        }

        public static string GetObjectColumnTextFirstLetterToUpperPlurar(SharedObjectTypeEnum.ObjectType objectType)
        {
            var result = GetObjectNewColumnDefaultNameToLower(objectType);
            // Capitalises first, then pluralises, so a default name of "entity" comes out as
            // "Entities".
            return GetTextAsPlurar(result?.FirstLetterToUpper());
        }

        /// <summary>
        /// Empty, whitespace and single-character text comes back unchanged. A trailing lowercase y
        /// becomes ies, so "Entity" gives "Entities". A text ending in o, s, x, z, sh or ch gets
        /// es, so "Box" gives "Boxes". Anything else gets s, so "Table" gives "Tables".
        /// </summary>
        public static string GetTextAsPlurar(string text)
        {
            if (string.IsNullOrWhiteSpace(text) || text.Length < 2)
                return text;
            else if (text.EndsWith("y"))
                return text.Substring(0, text.Length - 1) + "ies";
            else if (text.EndsWith("o") || text.EndsWith("s") || text.EndsWith("x") || text.EndsWith("z") || text.EndsWith("sh") || text.EndsWith("ch"))
                return text + "es";
            return text + "s";
        }
    }
}
