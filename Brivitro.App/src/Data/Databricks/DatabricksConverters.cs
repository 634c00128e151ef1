/*
 * Maps Databricks Unity Catalog tables, their columns and pipelines onto the app's synchronization
 * objects, using static methods that keep no state. A table's TableType is the one input that
 * decides both Type and Subtype, through two private switches. Views and materialized views become
 * the View type, and every other table type becomes Table. Column objects repeat the owning
 * table's catalog, schema, name and TableId, so callers pass the same Table they converted so the
 * column links back through TableExternalId.
 */
using System;
using Brivitro.Model.Data.Object;
using Brivitro.Shared.Enums;
using Microsoft.Azure.Databricks.Client.Models;
using Microsoft.Azure.Databricks.Client.Models.UnityCatalog;

namespace Brivitro.App.Data.Databricks
{
    public class DatabricksConverters
    {
        /// <summary>
        /// Catalog maps to DatabaseName and schema to Schema. TableId becomes ExternalId, the same
        /// value the column conversion stores as TableExternalId.
        /// </summary>
        public static ObjectSynchronizationObject TableToSynchronizationObject(Table table)
        {
            var objectSyncObj = new ObjectSynchronizationObject
            {
                Name = table.Name,
                Schema = table.SchemaName,
                DatabaseName = table.CatalogName,
                Type = DatabricksTableToBrivitroType(table.TableType),
                Subtype = DatabricksTableToBrivitroSubtype(table.TableType),
                Description = table.Comment,

                CreateDate = table.CreatedAt?.DateTime,
                ModifyDate = table.UpdatedAt?.DateTime,

                ExternalId = table.TableId
            };

            return objectSyncObj;
        }

        /// <summary>
        /// A null or unlisted table type falls to the default branch and is reported as a Table.
        /// </summary>
        private static string DatabricksTableToBrivitroType(TableType? tableType)
        {
            switch (tableType)
            {
                case TableType.View:
                case TableType.MaterializedView: return SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.View);
                default: return SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Table);
            }
        }

        /// <summary>
        /// Pairs each subtype with the type chosen above. For example, View gives (View, View) and
        /// Managed gives (Table, Managed). Anything else, including null, becomes (Table,
        /// External).
        /// </summary>
        private static string DatabricksTableToBrivitroSubtype(TableType? tableType)
        {
            switch (tableType)
            {
                case TableType.View: return SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.View, SharedObjectSubtypeEnum.ObjectSubtype.View);
                case TableType.MaterializedView: return SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.View, SharedObjectSubtypeEnum.ObjectSubtype.MaterializedView);
                case TableType.Managed: return SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Table, SharedObjectSubtypeEnum.ObjectSubtype.Managed);
                default: return SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Table, SharedObjectSubtypeEnum.ObjectSubtype.External);
            }
        }

        /// <summary>
        /// isPrimaryKey is decided by the caller and only sets ConstraintType to "P". Otherwise
        /// ConstraintType stays null.
        /// </summary>
        public static Model.Data.Tables.Columns.ColumnSynchronizationObject ColumnToSynchronizationObject(Table table,
            Column column,
            bool isPrimaryKey)
        {
            return new Model.Data.Tables.Columns.ColumnSynchronizationObject
            {
                DatabaseName = table.CatalogName,
                TableName = table.Name,
                TableSchema = table.SchemaName,
                TableExternalId = table.TableId,

                Name = column.Name,
                Position = column.Position + 1,
                Datatype = Model.Helpers.MaximumLengthHelper.TruncateValue(column.TypeText, 250),
                Description = column.Comment,
                Nullable = column.Nullable,
                ConstraintType = isPrimaryKey ? "P" : null
            };
        }

        /// <summary>
        /// The pipeline object carries no catalog, so the caller supplies catalogName. Schema comes
        /// from the specification's target and is null when there is no specification. CreateDate
        /// is always null here.
        /// </summary>
        public static ObjectSynchronizationObject PipelineToSynchronizationObject(string catalogName, Pipeline pipeline)
        {
            var objectSyncObj = new ObjectSynchronizationObject
            {
                Name = pipeline.Name,
                Schema = pipeline.Specification?.Target,
                DatabaseName = catalogName,
                Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.DatabricksPipeline),
                Subtype = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.DatabricksPipeline, SharedObjectSubtypeEnum.ObjectSubtype.DatabricksPipeline),

                CreateDate = null,
                ModifyDate = pipeline.LastModified?.DateTime,

                ExternalId = pipeline.PipelineId
            };
            return objectSyncObj;
        }
    }
}
