/*
 * Reads and writes relations between documented tables, handing every query and change to the
 * shared Commands layer. Reads return relation rows for diagram areas, for one table with its
 * column pairs, or for key data seen from the primary or foreign key side. Join text for PDF
 * output is built from either key side of a relation. Insert and Update first turn a RelationRow
 * into an ObjectRelation, send it, then copy the resulting id back onto the row. The edit methods
 * and the table-pair lookup pass any exception to GeneralExceptionHandling with the owner form and
 * return false or an empty list instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Tools.Exceptions;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.Erd;
using Brivitro.Model.Data.Tables.Relations;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    /// <summary>
    /// Repository of TablesRelations over the given RepositoryDbContext. Methods keep no state
    /// between calls, so they can be called in any order.
    /// </summary>
    public sealed class RelationsDB : Repository<TablesRelations>, IRelationsDB
    {
        // Aliases of the relation's table columns substituted into the key data query: the table
        // is matched on its primary key side or on its foreign key side.
        private const string PK_TABLE_ID_ALIAS = "tr.pk_table_id";
        private const string FK_TABLE_ID_ALIAS = "tr.fk_table_id";

        public RelationsDB(RepositoryDbContext context) : base(context) { }

        #region erd

        public List<RelationLinkObject> GetDataByArea(int areaId)
        {
            return Commands.Select.Erd.GetDataByArea(areaId);
        }

        public List<RelationLinkObject> GetDataByRelationsWithOtherArea(int areaId)
        {
            return Commands.Select.Erd.GetDataByRelationsWithOtherArea(areaId);
        }

        public List<RelationLinkObject> GetDataBySavedNodesInArea(int areaId)
        {
            return Commands.Select.Erd.GetDataBySavedNodesInArea(areaId);
        }

        #endregion erd

        #region select

        /// <summary>
        /// notDeletedOnly is turned into the command's status filter by
        /// CommonDBSupport.GetNotStatusValue, and the rows come back exactly as the command returns
        /// them.
        /// </summary>
        public List<RelationWithColumnAndUniqueConstraint> GetDataByTableWithColumnsAndUniqueConstraints(int tableId, bool notDeletedOnly = false)
        {
            return Commands.Select.Relations.GetRelationsWithColumnsAndUniqueConstraints(tableId, CommonDBSupport.GetNotStatusValue(notDeletedOnly));
        }

        /// <summary>
        /// Always queries with notDeletedOnly left at false. The grid is a BindingList, so edits
        /// made through data binding reach these RelationRow objects directly.
        /// </summary>
        public BindingList<RelationRow> GetDataObjectByTableId(int tableId, bool contextShowSchema, App.Tools.CustomFields.CustomFieldsSupport customFieldsSupport = null)
        {
            // The query returns one row per relation column, so rows are grouped by relation id:
            // the first row of each group is kept and receives the columns of every row in it.
            return new BindingList<RelationRow>(GetDataByTableWithColumnsAndUniqueConstraints(tableId)
                .Select(row => new RelationRow(row, false, customFieldsSupport))
                .GroupBy(x => x.Id)
                .Select(x =>
                {
                    RelationRow first = x.First();
                    // Example: relation 7 comes back as two rows, each holding one column pair.
                    // The first row then holds both pairs, in the order the rows were returned.
                    first.Columns = x.SelectMany(y => y.Columns).ToList();
                    return first;
                }).ToList());
        }

        /// <summary>
        /// isPk chooses the alias the query filters on. True matches relations where the table is
        /// the key side, false matches those where it is the referencing side.
        /// </summary>
        public List<RelationKeyDataObject> GetKeyByTableDoc(int tableId, bool isPk, bool notDeletedOnly = false)
        {
            return Commands.Select.Relations.GetRelationKeyData(tableId, isPk ? PK_TABLE_ID_ALIAS : FK_TABLE_ID_ALIAS,
                CommonDBSupport.GetNotStatusValue(notDeletedOnly));
        }

        /// <summary>
        /// Returns an empty list after reporting a failure, so to a caller a failed lookup looks
        /// the same as a table with no relations.
        /// </summary>
        public List<RelationTablesIdPair> GetRelationTablesIDsByObject(int tableId, Form owner = null)
        {
            try
            {
                return Commands.Select.Relations.GetRelationTablesIDsByObject(tableId);
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while getting relations of the object:", owner);
                return new List<RelationTablesIdPair>();
            }
        }

        #endregion select

        #region pdf

        /// <summary>
        /// Unpacks the key data row into the full overload. boldedSchemaAndTable stays false, so
        /// the result is plain text.
        /// </summary>
        public string GetJoinForPDF(bool contextShowSchema, int relationTable, RelationKeyDataObject row, bool getPkRelations)
        {
            return GetJoinForPDF(contextShowSchema, getPkRelations, relationTable, row.FkDatabaseId, row.UseFkSchema, row.FkDatabase,
                row.FkTableId, row.FkSchema, row.FkTableName, row.FkColumnPath, row.FkColumnName, row.PkDatabaseId, row.UsePkSchema,
                row.PkDatabase, row.PkTableId, row.PkSchema, row.PkTableName, row.PkColumnPath, row.PkColumnName);
        }

        public string GetJoinForPDF(bool contextShowSchema, bool getPkRelations, int? relationTable, int? fkDatabaseId,
            bool? useFkSchema, string fkDatabase, int? fkTableId, string fkSchema, string fkTableName,
            string fkColumnPath, string fkColumnName, int? pkDatabaseId, bool? usePkSchema, string pkDatabase,
            int? pkTableId, string pkSchema, string pkTableName, string pkColumnPath, string pkColumnName, bool boldedSchemaAndTable = false)
        {
            // A side from another documentation than the other side is prefixed with its
            // documentation name.
            bool crossDatabase = fkDatabaseId != pkDatabaseId;
            // Both sides get the same crossDatabase flag, so either both names are prefixed with
            // their documentation or neither is.
            string fk = GetJoinSide(contextShowSchema, crossDatabase, useFkSchema, fkDatabase, fkSchema, fkTableName, fkColumnPath, fkColumnName, boldedSchemaAndTable);
            string pk = GetJoinSide(contextShowSchema, crossDatabase, usePkSchema, pkDatabase, pkSchema, pkTableName, pkColumnPath, pkColumnName, boldedSchemaAndTable);

            // The documented table's side comes first. When the table is not known, or the
            // relation joins a table to itself, the key side comes first for primary key
            // relations and the referencing side for foreign key relations.
            bool pkFirst = relationTable == null || pkTableId == fkTableId
                ? getPkRelations
                : pkTableId == relationTable;
            // Example: with relationTable 5, pkTableId 5 and fkTableId 9, the result is "pk = fk".
            // With 5, 5 and 5, getPkRelations decides. Two null table ids also count as equal, so
            // getPkRelations decides then too.
            return pkFirst ? pk + " = " + fk : fk + " = " + pk;
        }

        /// <summary>
        /// The schema shows only when the context shows schemas and useSchema is not false; a null
        /// useSchema counts as true. A documentation prefix is added only for cross-database joins
        /// with a non-empty name. A column path goes before the column name, so path "a" and column
        /// "c" give "a.c".
        /// </summary>
        private static string GetJoinSide(bool contextShowSchema, bool showDatabase, bool? useSchema, string database, string schema,
            string tableName, string columnPath, string columnName, bool bolded)
        {
            string table = Brivitro.Helpers.NamesGenerator.GetNameWithSchema(schema, tableName, contextShowSchema && (useSchema ?? true));
            if (showDatabase && !string.IsNullOrEmpty(database))
                table = database + "." + table;
            string column = string.IsNullOrEmpty(columnPath) ? columnName : columnPath + "." + columnName;

            // In bolded output the table and the column are each HTML-encoded before any tags are
            // added. Only the table goes inside the bold tags; the dot and the column stay
            // outside.
            return bolded
                ? "<b>" + WebUtility.HtmlEncode(table) + "</b>." + WebUtility.HtmlEncode(column)
                : table + "." + column;
        }

        #endregion pdf

        #region manipulation

        /// <summary>
        /// Returns true only when conversion and the insert both finish. On any exception the error
        /// is reported against the owner and false is returned, and the row's id is left as it was.
        /// </summary>
        public bool Insert(RelationRow relationRow, Form owner = null)
        {
            try
            {
                ObjectRelation item = ConvertRowToItem(relationRow);
                // The relation and its column pairs are sent in one command call.
                Commands.Manipulation.Relations.InsertRelationAndColumns(item);
                // The command writes the generated id back on the item.
                relationRow.Id = item.RelationId;
                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while inserting the relation:", owner);
                return false;
            }
        }

        /// <summary>
        /// Returns false after reporting any exception. The row is changed only when the command
        /// succeeds.
        /// </summary>
        public bool Update(RelationRow relationRow, Form owner = null)
        {
            try
            {
                ObjectRelation item = ConvertRowToItem(relationRow);
                // Only user-defined relations may change their column pairs.
                if (item.IsUserDefined)
                    Commands.Manipulation.Relations.UpdateUserRelationAndColumns(item);
                else
                    Commands.Manipulation.Relations.UpdateRelationAndColumns(item);
                // Copies the item's id back so the row matches what was stored.
                relationRow.Id = item.RelationId;
                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while updating the relation:", owner);
                return false;
            }
        }

        public bool Delete(IEnumerable<int> relations, Form owner = null)
        {
            try
            {
                // The ids are copied into an array before the call. An empty sequence is passed on
                // as an empty array.
                Commands.Manipulation.Relations.DeleteRelations(relations.ToArray());
                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while deleting the relations:", owner);
                return false;
            }
        }

        #endregion manipulation

        #region helpers

        /// <summary>
        /// Missing table and column ids become 0. Each column pair's BaseId takes the row's current
        /// id, which for a new relation is the value set before insert. A relation counts as
        /// user-defined only when its Source is User.
        /// </summary>
        private ObjectRelation ConvertRowToItem(RelationRow row)
        {
            ObjectRelation item = new ObjectRelation()
            {
                RelationId = row.Id,
                TablePkId = row.PKTableId ?? 0,
                TableFkId = row.FKTableId ?? 0,
                Name = row.Name,
                Title = row.Title,
                Description = row.Description,
                PKCardinality = row.PkType,
                FKCardinality = row.FkType,
                IsUserDefined = row.Source == UserTypeEnum.UserType.User,
                Columns = row.Columns.Select(column => new ObjectIdColumnsIds()
                {
                    BaseId = row.Id,
                    ColumnId = column.ColumnPkId ?? 0,
                    ColumnFkId = column.ColumnFkId ?? 0,
                    OrdinalPosition = column.OrdinalPosition
                }).ToArray()
            };
            // Custom field values are copied from the row onto the item after the fixed fields are
            // set.
            CommonDBSupport.SetCustomFields(item, row);
            return item;
        }

        /// <summary>
        /// A side is treated as part of the current database when its database name is null or the
        /// database says it is the current documentation. Names are copied unchanged, and
        /// SucceedTablesIds always starts empty.
        /// </summary>
        public RelationForSynchronization ConvertRowToSynchronizationItem(RelationRow row, DatabaseRow database, int updateId)
        {
            RelationForSynchronization relation = new RelationForSynchronization()
            {
                DatabaseId = database.IdValue,
                SucceedTablesIds = string.Empty,
                Name = row.Name,
                Description = row.Description,
                UpdateRule = row.UpdateRule,
                DeleteRule = row.DeleteRule,
                PKCardinalityType = row.PkType,
                FKCardinalityType = row.FkType,

                IsPkFromCurrentDatabase = row.PKTableDatabaseName == null || database.IsCurrentDocumentation(row.PKTableDatabaseName),
                PkTableDatabaseName = row.PKTableDatabaseName,
                PkTableSchema = row.PKTableSchema,
                PkTableName = row.PKTableName,

                IsFkFromCurrentDatabase = row.FKTableDatabaseName == null || database.IsCurrentDocumentation(row.FKTableDatabaseName),
                FkTableDatabaseName = row.FKTableDatabaseName,
                FkTableSchema = row.FKTableSchema,
                FkTableName = row.FKTableName,

                UpdateId = updateId
            };
            // Custom fields are copied in the same way as for ObjectRelation, so both conversions
            // carry the same values.
            CommonDBSupport.SetCustomFields(relation, row);
            return relation;
        }

        #endregion helpers
    }
}
