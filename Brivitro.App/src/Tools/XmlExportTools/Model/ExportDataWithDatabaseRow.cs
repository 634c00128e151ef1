/*
 * Pairs one documentation database row with its export data and derives path identifiers for it.
 * It also decides whether an object or a dependency target is among the exported objects.
 */
using Brivitro.Shared.Enums;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data.MetadataServer.Model;
using Brivitro.App.Helpers.Enums;
using System.Linq;

namespace Brivitro.App.Tools.XmlExportTools.Model
{
    public class ExportDataWithDatabaseRow
    {
        public string IdString => $"{DatabaseRow.Title}_{DatabaseRow.IdValue}";

        /// <summary>
        /// Spaces become underscores first, so Title "Sales DB" with IdValue 7 gives "Sales DB_7"
        /// and then "Sales_DB_7" before the path cleanup.
        /// </summary>
        public string IdStringForPath => Paths.RemoveInvalidFilePathCharacters(this.IdString.Replace(' ', '_'), "_", false);

        public string IdStringPath => "doc/" + this.IdStringForPath;
        public DatabaseRowBase DatabaseRow { get; set; }
        public ExportData ExportData { get; set; }
        public bool IsForExport { get; set; } = false;
        public bool? IsAnyFromAnotherDocumentation { get; set; } = null;

        /// <summary>
        /// Requires an object id, a type that supports modules and the object among this
        /// documentation's exported objects of that type.
        /// </summary>
        public bool IsObjectForExport(SharedObjectTypeEnum.ObjectType objectType, int? objectId)
            => objectId != null && ObjectTypeHelper.GetSupport(objectType).HasModules
                && ExportData.ObjectTypeSources.TryGetValue(objectType, out var objects) && objects.Any(x => x.ObjectId == objectId);

        /// <summary>
        /// Dependency nodes of type DataSetColumn are checked as Column, and the test uses the
        /// node's destination object id.
        /// </summary>
        public bool IsObjectForExport(DependencyRow node)
        {
            var type = SharedObjectTypeEnum.StringToType(node.Type);
            if (type == SharedObjectTypeEnum.ObjectType.DataSetColumn)
                type = SharedObjectTypeEnum.ObjectType.Column;
            // Short-circuiting ensures the cast runs only after an unparsed null type has been
            // ruled out, and Other types are not exported.
            return type != null && type != SharedObjectTypeEnum.ObjectType.Other && IsObjectForExport((SharedObjectTypeEnum.ObjectType)type, node.DestinationObjectId);
        }
    }
}
