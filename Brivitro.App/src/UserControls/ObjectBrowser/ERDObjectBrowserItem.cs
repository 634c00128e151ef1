/*
 * Copies an ErdTableObject's identity into the browser item and builds from it the diagram node
 * the item becomes, with its area, database settings and source. ERDObjectBrowserManager sets the
 * node's links last, once the node is complete.
 */
using System.Collections.Generic;
using System.Drawing;
using Brivitro.App.Enums;
using Brivitro.App.Helpers.Enums;
using Brivitro.App.Tools.ERD;
using Brivitro.App.Tools.ERD.Diagram;
using Brivitro.App.Tools.XmlExportTools.Model;
using Brivitro.Model.Data.Erd;
using Brivitro.Shared.Enums;

namespace Brivitro.App.UserControls.ObjectBrowser
{
    /// <summary>
    /// A table or view offered for an area's diagram, with the diagram node it becomes when it is
    /// added (NodeData).
    /// </summary>
    public class ERDObjectBrowserItem : ObjectBrowserItem
    {
        public ERDObjectBrowserItem(ErdTableObject table, int areaId, ERDNodeSource source,
            List<ExportDataWithDatabaseRow> allDocumentationsData, ExportDataWithDatabaseRow databaseExportData, bool setLinks)
        {
            Id = table.TableId;
            // An object type that does not parse falls back to Table, so the node-type lookup
            // below always receives a type.
            ObjectType = SharedObjectTypeEnum.StringToType(table.ObjectType) ?? SharedObjectTypeEnum.ObjectType.Table;
            Subtype = SharedObjectSubtypeEnum.StringToType(ObjectType, table.Subtype);
            Schema = table.Schema;
            Name = table.Name;
            Title = table.Title;
            DatabaseId = table.DatabaseId;
            DatabaseTitle = table.DatabaseTitle;

            // The node starts at Point.Empty, and its fifth argument is true only for a table
            // whose status is "D".
            NodeData = new Node(table.TableId, table.Name, Point.Empty,
                ObjectTypeHelper.GetObjectTypeNodeSupport(ObjectType).NodeType.Value, table.Status == "D")
            {
                AreaId = areaId,
                Schema = table.Schema,
                Title = table.Title,
                DatabaseId = table.DatabaseId,
                DatabaseName = table.DatabaseName,
                DatabaseType = SharedDatabaseTypeEnum.StringToType(table.DatabaseType),
                DatabaseClass = SharedDatabaseClassEnum.StringToType(table.DatabaseClass, true),
                IsMultipleSchemasDatabase = table.DatabaseMultipleSchemas,
                DatabaseShowSchema = table.DatabaseShowSchema,
                DatabaseShowSchemaOverride = table.DatabaseShowSchemaOverride,
                TableSource = UserTypeEnum.ObjectToType(table.Source) ?? UserTypeEnum.UserType.Database,
                TableSubtype = Subtype ?? default,
                NodeSource = source
            };

            // Runs after NodeData is fully built because it works on that node; setLinks is passed
            // through unchanged.
            ERDObjectBrowserManager.SetLinkForWithProperDatabase(setLinks, allDocumentationsData, databaseExportData, NodeData);
        }

        public Node NodeData { get; }

        /// <summary>
        /// Falls back to the base name when the node gives no display name.
        /// </summary>
        public override string DisplayName => NodeData?.DisplayName ?? base.DisplayName;
    }
}
