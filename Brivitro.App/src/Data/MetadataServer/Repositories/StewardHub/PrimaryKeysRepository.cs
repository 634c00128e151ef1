/*
 * Reads and writes primary-key data for the steward hub through an Entity Framework context. The
 * three read methods share one filter: tables joined to their database that have at least one
 * column and no unique constraint marked as primary key. They count these tables, count them per
 * object type and database, or list them with details of their database. The two insert methods
 * turn column suggestions into new primary-key constraints and their column rows.
 * InsertPrimaryKeysAsync runs first and its returned list is passed to
 * InsertUniqueKeysColumnsAsync; neither method calls SaveChanges.
 */
using Brivitro.App.StewardHub.Models;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.StewardHub.Models;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.App.Data.MetadataServer.Repositories.StewardHub
{
    public partial class PrimaryKeysRepository : IPrimaryKeysRepository
    {
        #region  DI

        /// <summary>
        /// Shared by every method, so entities added by both insert methods are tracked together
        /// until the caller saves.
        /// </summary>
        private readonly RepositoryDbContext context;

        public PrimaryKeysRepository(RepositoryDbContext context)
        {
            this.context = context;
        }

        #endregion

        public async Task<int> GetCounterAsync(CancellationToken cancellationToken)
        {
            // The inner join drops tables whose DatabaseId matches no database. All(...) holds
            // when none of the table's constraints is a primary key, so a table with no
            // constraints passes, while a table with a unique key plus a primary key is excluded.
            var query = context.Tables
                .Join(context.Databases,
                    table => table.DatabaseId,
                    db => db.DatabaseId,
                    (table, db) => new { table, db })
                .Where(x => context.UniqueConstraints.All(uniqueConstraints => uniqueConstraints.TableId != x.table.TableId || !uniqueConstraints.PrimaryKey)
                         && context.Columns.Any(column => column.TableId == (int?)x.table.TableId));

            // Each row that passes the filter is counted once.
            return await query.Select(x => 1).CountAsync(cancellationToken);
        }

        public async Task<List<ObjectsLinkedToDomainAreaSummaryRow>> GetMissingPrimaryKeyGroupedAsync(CancellationToken cancellationToken)
        {
            var query = context.Tables
                .Join(context.Databases,
                    table => table.DatabaseId,
                    db => db.DatabaseId,
                    (table, db) => new { table, db })
                .Where(x => context.UniqueConstraints.All(uniqueConstraints => uniqueConstraints.TableId != x.table.TableId || !uniqueConstraints.PrimaryKey)
                         && context.Columns.Any(column => column.TableId == (int?)x.table.TableId))
                .GroupBy(x => new { x.table.ObjectType, x.table.DatabaseId }, x => x.table);

            // Yields one row per object type and database pair; for example, three tables of one
            // type in database 5 give a row with count 3, that type and 5.
            return await query.Select(g => new ObjectsLinkedToDomainAreaSummaryRow(
                g.Count(),
                g.Key.ObjectType,
                g.Key.DatabaseId)).ToListAsync(cancellationToken);
        }

        /// <summary>
        /// Each result carries the table's fields, plus the owning database's fields under the
        /// ObjectDocumentation names, with the database id as ObjectDocumentationId.
        /// </summary>
        public async Task<IEnumerable<PrimaryKeyBaseObjectWithLink>> GetTablesWithColumnsAndWithoutPrimaryKeyAsync(HashSet<string> objectTypes, List<int> databaseIds, CancellationToken cancellationToken)
        {
            // Same filter as GetCounterAsync, narrowed to the given object types and databases;
            // an empty set or list gives an empty result.
            return await context.Tables
                .Join(context.Databases,
                    table => table.DatabaseId,
                    db => db.DatabaseId,
                    (table, db) => new { table, db })
                .Where(x => context.UniqueConstraints.All(uniqueConstraints => uniqueConstraints.TableId != x.table.TableId || !uniqueConstraints.PrimaryKey)
                         && context.Columns.Any(column => column.TableId == (int?)x.table.TableId))
                .Where(x => objectTypes.Contains(x.table.ObjectType) && databaseIds.Contains(x.table.DatabaseId))
                .Select(x => new PrimaryKeyBaseObjectWithLink
                {
                    ObjectId = x.table.TableId,
                    ObjectType = x.table.ObjectType,
                    ObjectSubtype = x.table.Subtype,
                    ObjectSchema = x.table.Schema,
                    ObjectName = x.table.Name,
                    ObjectTitle = x.table.Title,
                    ObjectDocumentationId = x.db.DatabaseId,
                    ObjectDocumentationType = x.db.Type,
                    ObjectDocumentationClass = x.db.Class,
                    ObjectDocumentationTitle = x.db.Title,
                    ObjectDocumentationShowSchema = x.db.ShowSchema,
                    ObjectDocumentationShowSchemaOverride = x.db.ShowSchemaOverride,
                    StatsRowCount = x.table.StatsRowCount
                })
                .ToListAsync(cancellationToken);
        }

        public async Task<List<UniqueConstraints>> InsertPrimaryKeysAsync(List<TableSuggestionRow> tableSuggestionRows, CancellationToken cancellationToken)
        {
            // Only rows that have a suggested column are used, grouped by the table's node id, so
            // one constraint is built per table.
            var grouped = tableSuggestionRows
                .Where(row => row.ColumnPKSuggestion != null)
                .GroupBy(row => row.ObjectNode.NodeData.Id.Value);

            List<UniqueConstraints> uniqueConstraints = new List<UniqueConstraints>();

            foreach (var group in grouped)
            {
                var tableId = group.Key;

                // The name joins the node's display text and the group's column names in input
                // order; "Orders" with columns "Id" and "Code" gives "PK_Orders_Id_Code", and a
                // null display text gives "PK__Id_Code".
                uniqueConstraints.Add(new UniqueConstraints
                {
                    TableId = tableId,
                    Source = null,
                    Name = "PK_" + group.FirstOrDefault()?.ObjectNode?.DisplayText + "_" + string.Join("_", group.Select(row => row?.ColumnName)),
                    Description = null,
                    PrimaryKey = true,
                    Status = "A",
                    Disabled = false,
                    SourceId = null,
                    TempSyncStatus = false,
                    UpdateId = null,
                    CreatedBy = LoginStrategy.GetUserName(),
                    ModifiedBy = LoginStrategy.GetUserName()
                });
            }

            // The constraints are only added to the context here, and the same list is returned
            // for InsertUniqueKeysColumnsAsync.
            await context.UniqueConstraints.AddRangeAsync(uniqueConstraints, cancellationToken);

            return uniqueConstraints;
        }

        public async Task InsertUniqueKeysColumnsAsync(List<TableSuggestionRow> tableSuggestionRows, List<UniqueConstraints> uniqueConstraints, CancellationToken cancellationToken)
        {
            List<UniqueConstraintsColumns> uniqueConstraintsColumns = new List<UniqueConstraintsColumns>();

            // Keyed by TableId, so ToDictionary throws if the list holds two constraints for one
            // table. A null list leaves the dictionary null, and then no column rows are added.
            var uniqueConstraintDictionary = uniqueConstraints?.Where(uniqueConstraint => uniqueConstraint != null).ToDictionary(
                uniqueConstraints => uniqueConstraints.TableId,
                uniqueConstraints => uniqueConstraints.UniqueConstraintId);

            // Uses the same filter and grouping as InsertPrimaryKeysAsync, so each group lines up
            // with the constraint built for that table.
            foreach (var group in tableSuggestionRows.Where(row => row.ColumnPKSuggestion != null).GroupBy(row => row.ObjectNode.NodeData.Id.Value))
            {
                int uniqueConstraintId;

                // A group whose table has no constraint in the list is skipped without error.
                if (uniqueConstraintDictionary != null && uniqueConstraintDictionary.TryGetValue(group.Key, out uniqueConstraintId))
                {
                    // Each suggestion becomes one column row that links the suggested column to
                    // its table's constraint.
                    uniqueConstraintsColumns.AddRange(group.Select(row => new UniqueConstraintsColumns
                    {
                        UniqueConstraintId = uniqueConstraintId,
                        ColumnId = row.ColumnPKSuggestion.ColumnId,
                        CreatedBy = LoginStrategy.GetUserName(),
                        ModifiedBy = LoginStrategy.GetUserName()
                    }));
                }
            }

            // The column rows are only added to the context here; an empty list adds nothing.
            await context.UniqueConstraintsColumns.AddRangeAsync(uniqueConstraintsColumns, cancellationToken);
        }
    }
}
