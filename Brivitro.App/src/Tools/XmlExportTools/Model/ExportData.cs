/*
 * Groups exported object rows by object type. When any row comes from another database, it flags
 * every row in the export as part of a multiple-database module.
 */
using Brivitro.Shared.Enums;
using Brivitro.Import.Models;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Tools.XmlExportTools.Model
{
    public class ExportData
    {
        public Dictionary<SharedObjectTypeEnum.ObjectType, List<ObjectRow>> ObjectTypeSources { get; set; } = new Dictionary<SharedObjectTypeEnum.ObjectType, List<ObjectRow>>();

        public bool SetObjectsDatabaseContext()
        {
            // Returns false and leaves every row unchanged when no row in any list is from another
            // database.
            if (ObjectTypeSources.Any(x => x.Value.Any(v => v.IsFromAnotherDatabase == true)))
            {
                foreach (KeyValuePair<SharedObjectTypeEnum.ObjectType, List<ObjectRow>> objectTypeSource in ObjectTypeSources)
                {
                    // The null-conditional skips null lists, and this method only ever sets the
                    // flag to true, never back to false.
                    objectTypeSource.Value?.ForEach(objectRow => objectRow.IsInMultipleDatabaseModule = true);
                }
                return true;
            }
            return false;
        }
    }
}
