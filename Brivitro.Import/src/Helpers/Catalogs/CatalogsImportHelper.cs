using System;
using System.Linq;
using Brivitro.Shared.Enums;

namespace Brivitro.Import.Helpers.Catalogs
{
    /// <summary>
    /// Helps importing catalog entity types that no mapping names.
    /// </summary>
    public static class CatalogsImportHelper
    {
        /// <summary>
        /// The object type nearest to a catalog type name: a type whose name equals the catalog
        /// name without its separators, else the kind the name's last word suggests (a "..._view"
        /// is a View, "..._table" a Table, "..._procedure" a Procedure, "..._function" a Function,
        /// "..._column" a Column, "..._db"/"..._database" a Database, "..._schema" a Schema,
        /// "..._report" a Report, "..._dataset" a Dataset), else Other.
        /// </summary>
        public static SharedObjectTypeEnum.ObjectType FindClosestObjectType(string typeName)
        {
            if (string.IsNullOrWhiteSpace(typeName))
                return SharedObjectTypeEnum.ObjectType.Other;

            string compact = new string(typeName.Where(char.IsLetterOrDigit).ToArray());
            if (Enum.TryParse(compact, true, out SharedObjectTypeEnum.ObjectType exact) && Enum.IsDefined(exact))
                return exact;

            string lastWord = typeName.Split(new[] { '_', '-', '.', ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .LastOrDefault()?.ToLowerInvariant();

            return lastWord switch
            {
                "view" or "views" => SharedObjectTypeEnum.ObjectType.View,
                "table" or "tables" or "entity" => SharedObjectTypeEnum.ObjectType.Table,
                "procedure" or "sp" or "process" => SharedObjectTypeEnum.ObjectType.Procedure,
                "function" or "udf" => SharedObjectTypeEnum.ObjectType.Function,
                "column" or "columns" or "field" => SharedObjectTypeEnum.ObjectType.Column,
                "db" or "database" => SharedObjectTypeEnum.ObjectType.Database,
                "schema" => SharedObjectTypeEnum.ObjectType.Schema,
                "report" => SharedObjectTypeEnum.ObjectType.Report,
                "dataset" => SharedObjectTypeEnum.ObjectType.Dataset,
                _ => SharedObjectTypeEnum.ObjectType.Other
            };
        }
    }
}
