using Brivitro.App.Tools;
using Brivitro.Helpers;
using Brivitro.Shared.Enums;
using System;
using DatabaseTypeEnum = Brivitro.Shared.Enums.SharedDatabaseTypeEnum.DatabaseType;

namespace Brivitro.App.Classes.Synchronize.Tools
{
    public static class IdStrings
    {
        /// <summary>
        /// Builds a file-name-safe id from a documentation name and id; spaces become underscores
        /// and invalid path characters become "_", so "Sales DB" with id 7 gives "Sales_DB_7".
        /// </summary>
        public static string GetDocumentationIdString(string name, int? id)
        {
            return Paths.RemoveInvalidFilePathCharacters($"{name.Replace(' ', '_')}_{id}", "_");
        }

        /// <summary>
        /// Builds an object id from schema, name and id; a null id is written as -1, so "dbo",
        /// "Orders", null gives "dbo_Orders_-1" for schema-based databases.
        /// </summary>
        public static string GetObjectIdString(DatabaseTypeEnum? databaseType, bool? isMultipleSchemasDatabase, string schema, string name, int? id)
        {
            bool? schemaType = databaseType != null ? Brivitro.App.Enums.DatabaseTypeEnum.IsSchemaType(databaseType) : null;
            string nameString;
            // Either a schema-based database type or an explicit multiple-schemas flag forces the
            // schema prefix, even when the schema is null or empty.
            if (schemaType == true || isMultipleSchemasDatabase == true)
            {
                nameString = schema + "_" + name;
            }
            else if (schemaType == false)
            {
                nameString = name ?? string.Empty;
            }
            else
            {
                // With no known database type, the schema is used only when it is non-empty.
                nameString = string.IsNullOrEmpty(schema) ? name : schema + "_" + name;
            }

            return PathsHelper.EncodeInvalidPathCharacters(nameString) + $"_{id ?? -1}";
        }
    }
}
