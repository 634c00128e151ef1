using System.Collections.Generic;
using System.Linq;
using Brivitro.App.Classes.Synchronize;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.Tables.Relations;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    public sealed class RelationColumnDB : Repository<TablesRelationsColumns>, IRelationColumnDB
    {
        public RelationColumnDB(RepositoryDbContext context) : base(context) { }

        public List<RelationColumnRow> GetColumnsWithUniqueConstraintsByAreaId(int areaId)
        {
            // Convert RelationWithUniqueConstraintsObject read from the database to RelationColumnRow class.
            // Then fix and group the relation columns to make data compliant with the checkbox model. 
            return GroupRelationColumns(Commands.Select.Relations.GetRelationWithUniqueConstraintsByArea(areaId)
                .Select(x => new RelationColumnRow(x, true))).ToList();
        }

        public List<RelationColumnRow> GetColumnsWithUniqueConstraintsByRelationId(IEnumerable<int> relationIds)
        {
            // Convert RelationWithUniqueConstraintsObject read from the database to RelationColumnRow class.
            // Then fix and group the relation columns to make data compliant with the checkbox model.            
            return GroupRelationColumns(Commands.Select.Relations.GetColumnsWithUniqueConstraintsByRelationIds(relationIds)
                .Cast <RelationWithUniqueConstraintsObject>()
                .Select(column => new RelationColumnRow(column, true))).ToList();
        }

        // RelationWithUniqueConstraintsObject read from the database should be grouped as follows:
        public static IEnumerable<RelationColumnRow> GroupRelationColumns(IEnumerable<RelationColumnRow> relationColumns)
        {
            // Two passes: first merges rows sharing relation Id and FK column, collecting their PK
            // unique-constraint data; the second merges rows sharing Id and PK column, collecting
            // FK constraint data. Swapping the passes would change which data gets collected under
            // which key.
            return relationColumns
                .GroupBy(x => new { x.Id, x.ColumnFkId })
                .Select(x =>
                {
                    // The first row of each group is modified in place and kept, so the input row
                    // objects change. The SelectMany skips this row, so its own data is not
                    // appended to itself.
                    RelationColumnRow firstColumn = x.First();
                    firstColumn.PkUniqueConstraintsDataContainer.Data.AddRange(
                        x.Skip(1).SelectMany(y => y.PkUniqueConstraintsDataContainer.Data).ToList());
                    return firstColumn;
                })
                .GroupBy(x => new { x.Id, x.ColumnPkId })
                .Select(x =>
                {
                    // Same in-place merge for FK constraint data, applied to rows that survived
                    // the first pass.
                    RelationColumnRow firstColumn = x.First();
                    firstColumn.FkUniqueConstraintsDataContainer.Data.AddRange(
                        x.Skip(1).SelectMany(y => y.FkUniqueConstraintsDataContainer.Data).ToList());
                    return firstColumn;
                });
        }

        public RelationColumnForSynchronization ConvertRowToSynchronizationItem(RelationRow row,
            RelationColumnRow columnRow, DatabaseRow databaseRow, int updateId)
        {
            return new RelationColumnForSynchronization()
            {
                DatabaseId = databaseRow.IdValue,
                SucceedTablesIds = string.Empty,
                RelationName = row.Name,

                IsPkFromCurrentDatabase = row.PKTableDatabaseName == null || databaseRow.IsCurrentDocumentation(row.PKTableDatabaseName),
                PkTableDatabaseName = row.PKTableDatabaseName,
                PkTableSchema = row.PKTableSchema,
                PkTableName = row.PKTableName,
                PkColumnName = columnRow.ColumnPkName,

                IsFkFromCurrentDatabase = row.FKTableDatabaseName == null || databaseRow.IsCurrentDocumentation(row.FKTableDatabaseName),
                FkTableDatabaseName = row.FKTableDatabaseName,
                FkTableSchema = row.FKTableSchema,
                FkTableName = row.FKTableName,
                FkColumnName = columnRow.ColumnFkName,
                OrdinalPosition = columnRow.OrdinalPosition,

                UpdateId = updateId,

                PkColumnPath = columnRow.ColumnPkPath,
                FkColumnPath = columnRow.ColumnFkPath
            };
        }
    }
}
