/*
 * Turns selected objects into flat record lists: ignored-object records for one database, and
 * domain-area link records built from tree nodes, diagram nodes or selected grid rows. Each method
 * is a static projection that shares no state with the others, so they can be called in any order.
 */
using DevExpress.XtraGrid.Views.Grid;
using Brivitro.App.MenuTree;
using Brivitro.App.Tools.ERD.Diagram;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Models;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Linq;
using Brivitro.DataProcessing.Classes;

namespace Brivitro.App.Synchronization.Tools
{
    public class ConvertingToTables
    {
        public static List<Repository.EntityFrameworkModel.Models.IgnoredObjects> ReloadIgnoredObjectsTable(
            int database_id, IEnumerable<ObjectRow> objects)
        {
            // Each row becomes one entity tagged with the same database id, with its type stored
            // in string form; an empty sequence yields an empty list.
            return objects.Select(x => new Repository.EntityFrameworkModel.Models.IgnoredObjects
            {
                DatabaseId = database_id,
                Schema = x.Schema,
                Name = x.Name,
                ObjectType = x.TypeAsString,
                ExternalId = x.ExternalId, 
            }).ToList();
        }

        public static List<Brivitro.Data.Base.Commands.Parameters.Types.IgnoredObject> ReloadIgnoredObjectsTable(
            int databaseId, string schema, string name, string objectType, string externalId)
        {
            // Builds a one-element list so a single object can go through the same list-based path
            // as a batch.
            return new List<Brivitro.Data.Base.Commands.Parameters.Types.IgnoredObject>([
                new Brivitro.Data.Base.Commands.Parameters.Types.IgnoredObject
                {
                    DatabaseId = databaseId,
                    Schema = schema,
                    Name = name,
                    ObjectType = objectType,
                    ExternalId = externalId,
                }
            ]);
        }

        public static List<DomainAreaLink> ConvertToDomainAreaLinks(int areaId, List<DBTreeNode> objectNodes)
        {
            // Tree nodes supply their own Id as the linked object id.
            return objectNodes.Select(x => new DomainAreaLink(areaId,
                x.Id,
                Brivitro.Helpers.Extensions.ObjectTypeEnumExtensions.TypeToString(x.ObjectType))).ToList();
        }

        public static List<DomainAreaLink> ConvertToDomainAreaLinks(int areaId, IEnumerable<Node> objectNodes)
        {
            // Diagram nodes supply TableId, not a node id, as the linked object id.
            return objectNodes.Select(x => new DomainAreaLink(areaId,
                x.TableId,
                Brivitro.Helpers.Extensions.ObjectTypeEnumExtensions.TypeToString(x.ObjectType))).ToList();
        }

        public static List<DomainAreaLink> ConvertToDomainAreaLinks(GridView gridView, SharedObjectTypeEnum.ObjectType objectType)
        {
            var domainAreaLinks = new List<DomainAreaLink>();
            
            // Converted once before the loop, so every link in the result carries the same type
            // string.
            string objectTypeString = SharedObjectTypeEnum.TypeToString(objectType);
            
            int[] gridViewSelectedRows = gridView.GetSelectedRows();
            // Walks the selected rows from last to first, so the result is in reverse order of
            // GetSelectedRows; with rows 2, 5 and 9 selected, the links come out for 9, 5, 2.
            for (int i = gridViewSelectedRows.Length - 1; i >= 0; i--)
            {
                var objectWithAreasObject = gridView.GetRow(gridViewSelectedRows[i]) as ObjectWithAreasObject;
                // A row with no area gets -1 as its area id.
                domainAreaLinks.Add(new DomainAreaLink(objectWithAreasObject.AreaId.GetValueOrDefault(-1),
                    PrepareValue.ToInt(objectWithAreasObject.Id).Value,
                    objectTypeString));
            }

            return domainAreaLinks;
        }
    }
}
