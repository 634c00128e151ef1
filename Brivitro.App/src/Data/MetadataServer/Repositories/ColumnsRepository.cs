/*
 * Reads and writes the metadata columns of tables and reports. Reads come either from the
 * inherited EF set, projected with AutoMapper, or from Commands.Select. The hierarchical readers
 * wrap columns in ColumnObjectExtended, link them level by level with PrepareTreeStructure and
 * return the roots, and the documentation reader flattens that tree depth first. Writes turn UI
 * rows into Column parameter objects with one of the Convert helpers and run a
 * Commands.Manipulation command; the edit paths then follow the columns, notify followers and save
 * custom field values against each row's id and type. The bool-returning write methods catch
 * exceptions, report them through GeneralExceptionHandling, optionally against an owner form, and
 * return false; where rows are checked, an empty set returns true without writing.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Columns.Services;
using Brivitro.App.Community.Services;
using Brivitro.App.Data.MetadataServer.Model;
using Brivitro.App.History.Helpers;
using Brivitro.App.History.Services;
using Brivitro.App.Notifications;
using Brivitro.App.Tools.CustomFields;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.UserControls.InterfaceTables.Model;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.DataProcessing.Synchronize;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.DataProfiling;
using Brivitro.Model.Data.Glossary;
using Brivitro.Model.Data.History;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    /// <summary>
    /// The context is only queried here, through the table set and context; every database write
    /// goes through Commands.Manipulation, the unit of work or the custom field helpers.
    /// </summary>
    public sealed class ColumnsRepository : Repository<Brivitro.Repository.EntityFrameworkModel.Models.Columns>, IColumnsRepository
    {
        /// <summary>
        /// Supplies the configuration for ProjectTo, so projections to ColumnObject and
        /// ColumnProfiledDataObject run as part of the query, and maps the single loaded entity in
        /// GetColumnProfilingData.
        /// </summary>
        private readonly IMapper mapper;

        /// <summary>
        /// The context goes to the base repository, which provides the table set and context
        /// members the queries below use.
        /// </summary>
        public ColumnsRepository(RepositoryDbContext context, IMapper mapper)
            : base(context)
        {
            this.mapper = mapper;
        }
        /// <summary>
        /// Filters on both the table id and the column id. Rows without an ordinal position sort
        /// before rows with one (false sorts before true), then by position. Returns the first row,
        /// or null when nothing matches.
        /// </summary>
        public ColumnObject GetDataByTableId(int tableId, int columnId)
        {
            var result = table.Where(column => column.TableId == tableId && column.ColumnId == columnId)
                .ProjectTo<ColumnObject>(mapper.ConfigurationProvider)
                .OrderBy(column => column.OrdinalPosition.HasValue)
                .ThenBy(column => column.OrdinalPosition.Value)
                .ToList();

            return result.Count > 0 ? result[0] : null;
        }
        /// <summary>
        /// Narrows the columns of one database step by step and returns the first matching column
        /// id. An empty argument does not mean "any": an empty columnName, tableName or schema
        /// matches only rows whose value is null or empty. Only objectType is skipped when empty.
        /// </summary>
        public int? GetObjectIdByName(int databaseId, string schema, string tableName, string objectType, string columnName, string objectExternalId)
        {
            var result = table.Where(column => column.Table.DatabaseId == databaseId);

            result = string.IsNullOrEmpty(columnName) ? result.Where(column => string.IsNullOrEmpty(column.Name)) : result.Where(column => column.Name == columnName);
            // A non-empty external id identifies the table by itself, so tableName and schema are
            // ignored in that branch and only the table's ExternalId has to match.
            if (string.IsNullOrEmpty(objectExternalId))
            {
                result = string.IsNullOrEmpty(tableName) ? result.Where(column => string.IsNullOrEmpty(column.Table.Name)) : result.Where(column => column.Table.Name == tableName);
                result = string.IsNullOrEmpty(schema) ? result.Where(column => string.IsNullOrEmpty(column.Table.Schema)) : result.Where(column => column.Table.Schema == schema);
            }
            else
            {
                result = result.Where(column => column.Table.ExternalId == objectExternalId);
            }
            result = string.IsNullOrEmpty(objectType) ? result : result.Where(column => column.Table.ObjectType == objectType);
            
            // The projection is to a nullable int, so when nothing matches this yields null.
            return result.Select(column => (int?)column.ColumnId).FirstOrDefault();
        }

        /// <summary>
        /// Hands the name lookup, including the object type list and the path, to the select
        /// command unchanged.
        /// </summary>
        public ColumnWithTableAndDatabaseObject GetDataByName(int databaseId, string schema, string tableName, string objectTypes, string columnName, string path)
        {
            return Commands.Select.Columns.GetObjectByName(databaseId, schema, tableName, objectTypes, columnName, path);
        }

        /// <summary>
        /// CommonDBSupport.GetNotStatusValue turns notDeletedOnly into the status value the command
        /// filters with. The other command-based table and report getters here use the same
        /// conversion.
        /// </summary>
        public List<ColumnObject> GetDataByTable(int tableId, bool notDeletedOnly = false)
        {
            return Commands.Select.Columns.GetTableColumns(tableId, CommonDBSupport.GetNotStatusValue(notDeletedOnly));
        }
        /// <summary>
        /// Same as GetDataByTable, but also restricted by the column path.
        /// </summary>
        public List<ColumnObject> GetTableColumnsByTableIdAndColumnPath(int tableId, string path, bool notDeletedOnly = false)
        {
            return Commands.Select.Columns.GetTableColumnsByTableIdAndPath(tableId, path, CommonDBSupport.GetNotStatusValue(notDeletedOnly));
        }
        public List<ColumnObject> GetDataByReport(int reportId, bool notDeletedOnly = false)
        {
            return Commands.Select.Columns.GetReportColumns(reportId, CommonDBSupport.GetNotStatusValue(notDeletedOnly));
        }
        /// <summary>
        /// Builds a tree of the table's columns and returns only the roots, the columns with no
        /// ParentId. Roots are sorted by Sort and then by OrdinalPosition, with a missing position
        /// counted as 99999 so it comes last. Deeper columns are reached through the Subcolumns and
        /// ParentColumn links.
        /// </summary>
        public List<ColumnObjectExtended<ColumnObject>> GetHierarchicalDataByTable(int tableId, bool notDeletedOnly = false)
        {
            var groupedColumns = Commands.Select.Columns.GetTableColumns(tableId, CommonDBSupport.GetNotStatusValue(notDeletedOnly)).Select(x => 
            {
                return new ColumnObjectExtended<ColumnObject>(x);
            }).ToList();

            // Must run on the whole flat list before it is filtered to roots, since children are
            // found by searching that list.
            PrepareTreeStructure(groupedColumns);
            return groupedColumns.Where(x => !x.ColumnObject.ParentId.HasValue)
                .OrderBy(x => x.ColumnObject.Sort)
                .ThenBy(x => x.ColumnObject.OrdinalPosition ?? 99999).ToList();
        }

        /// <summary>
        /// Same tree building for a report. The columns come from the unit of work's report
        /// repository, which receives notDeletedOnly as a plain bool rather than a status value.
        /// </summary>
        public List<ColumnObjectExtended<ColumnObject>> GetHierarchicalDataByReport(int reportId, bool notDeletedOnly = false)
        {
            var groupedColumns = App.StaticData.UnitOfWork.Report.GetColumns(reportId, notDeletedOnly)?
                .Select(x => new ColumnObjectExtended<ColumnObject>(x)).ToList();
            PrepareTreeStructure(groupedColumns);
            return groupedColumns.Where(x => !x.ColumnObject.ParentId.HasValue)
                .OrderBy(x => x.ColumnObject.Sort)
                .ThenBy(x => x.ColumnObject.OrdinalPosition ?? 99999).ToList();
        }


        /// <summary>
        /// Links columns into a tree level by level, starting at Level 1. For each column on the
        /// current level, it collects the columns whose ParentId equals its ColumnId, sorts them,
        /// stores them in Subcolumns and points their ParentColumn back at it. The loop ends at the
        /// first level that has no columns or whose next level is empty, so levels are expected to
        /// run without gaps from 1. A column whose ParentId matches no column in the list is
        /// attached nowhere.
        /// </summary>
        private void PrepareTreeStructure<T>(List<ColumnObjectExtended<T>> groupedColumns)
            where T : ColumnObject
        {
            var level = 1;

            while (true)
            {
                // This query is deferred and re-evaluated on each enumeration. The list is never
                // added to or removed from here, so every evaluation yields the same columns.
                var currentLevelColumns = groupedColumns.Where(x => x.ColumnObject.Level == level);

                if(!currentLevelColumns.Any())
                    break;

                // Stops before visiting the deepest level, because its columns cannot have
                // children in the list.
                if (!groupedColumns.Any(x => x.ColumnObject.Level == level + 1))
                    break;

                foreach (var levelColumn in currentLevelColumns)
                {
                    // Example: parent id 10 has children B (Sort 1, position 3) and C (Sort 1, no
                    // position). C's position counts as 99999, so the order is B, C.
                    var subcolumns = groupedColumns.Where(x => x.ColumnObject.ParentId == levelColumn.ColumnObject.ColumnId)
                        .OrderBy(x => x.ColumnObject.Sort)
                        .ThenBy(x => x.ColumnObject.OrdinalPosition ?? 99999)
                        .ToList();

                    subcolumns.ForEach(x => x.ParentColumn = levelColumn);

                    // Each visited column gets a fresh list, which is empty when it has no
                    // children.
                    levelColumn.Subcolumns = new List<ColumnObjectExtended<T>>(subcolumns);
                }
                level++;
            }
        }

        /// <summary>
        /// Wraps each database column in a ColumnRow bound to the given custom field support. The
        /// Select is deferred, so the rows are built when the caller enumerates the result, and
        /// again on each further enumeration.
        /// </summary>
        public IEnumerable<ColumnRow> GetTablesColumnsByDatabaseId(int databaseId, BaseCustomFieldsSupport customFieldsSupport)
        {
            return Commands.Select.Columns.GetColumnsByDatabaseId(databaseId).Select(x => new ColumnRow(x, customFieldsSupport));
        }
        /// <summary>
        /// Same wrapping for report columns, which are read through the report select command.
        /// </summary>
        public IEnumerable<ColumnRow> GetReportsColumnsByDatabaseId(int databaseId, BaseCustomFieldsSupport customFieldsSupport)
        {
            return Commands.Select.Reports.GetColumnsByDatabaseId(databaseId).Select(x => new ColumnRow(x, customFieldsSupport));
        }
        /// <summary>
        /// Reads the EF set directly and applies no status filter here, unlike the getters that
        /// pass notDeletedOnly.
        /// </summary>
        public IEnumerable<ColumnObject> GetColumnsByTableId(int tableId)
        {
            return table.Where(column => column.TableId == tableId)
                .ProjectTo<ColumnObject>(mapper.ConfigurationProvider).ToList();
        }
        /// <summary>
        /// Returns EF entities, not projections, for every column that references the given lookup.
        /// </summary>
        public IEnumerable<Brivitro.Repository.EntityFrameworkModel.Models.Columns> GetColumnsByLookupId(int lookupId)
        {
            return context.Columns.Where(x => x.LookupId == lookupId).ToList();
        }
        public ColumnRow GetColumnById(int columnId, CustomFieldsSupport customFieldsSupport)
        {
            return new ColumnRow(Commands.Select.Columns.GetColumnById(columnId), customFieldsSupport);
        }
        /// <summary>
        /// Custom field support is optional and is passed to ColumnRowSummary even when null.
        /// </summary>
        public IEnumerable<ColumnRowSummary> GetColumnsForLineageByDatabaseId(int databaseId, CustomFieldsSupport customFieldsSupport = null)
        {
            return Commands.Select.Columns.GetColumnsForLineageByDatabaseId(databaseId).Select(x => new ColumnRowSummary(x, customFieldsSupport));
        }
        /// <summary>
        /// Searches table columns and report columns with the same name, then merges rows that
        /// share an Id. The first row of each group is kept, and its linked terms are replaced by
        /// the terms of all rows in the group. Example: two rows with Id 5, linked to terms t1 and
        /// t2, give one row with Id 5 linked to both t1 and t2.
        /// </summary>
        public IEnumerable<ColumnRowSummary> GetColumnsByName(string name, CustomFieldsSupport customFieldsSupport)
        {
            return Commands.Select.Columns.GetColumnsByColumnName(name).Concat(Commands.Select.Reports.GetColumnsByColumnName(name))
                .Select(x => new ColumnRowSummary(x, customFieldsSupport)).GroupBy(x => x.Id)
                .Select(x =>
                {
                    var column = x.First();
                    // The first row's own terms are part of this SelectMany, so they are kept; its
                    // list is replaced, not appended to.
                    column.LinkedTermsDataContainer.Data = x.SelectMany(y => y.LinkedTermsDataContainer.Data).ToList();
                    return column;
                })
                .ToList();
        }

        public List<ColumnWithReferenceObject> GetDataByTableWithReferences(int tableId, bool notDeletedOnly = false)
        {
            return Commands.Select.Columns.GetColumnsWithReferences(tableId, CommonDBSupport.GetNotStatusValue(notDeletedOnly));
        }

        /// <summary>
        /// Returns the table's columns as one flat list in document order: each root column
        /// followed directly by all of its descendants, depth first.
        /// </summary>
        public List<ColumnObjectExtended<ColumnDocObject>> GetDataByTableDoc(int tableId)
        {
            var groupedColumns = Commands.Select.Columns.GetColumnsDoc(tableId).Select(each => new ColumnObjectExtended<ColumnDocObject>(each))
                .ToList();

            // Fills Subcolumns and ParentColumn on the returned items. The flattening below does
            // not use those links and follows ParentId itself.
            PrepareTreeStructure(groupedColumns);
            var result = groupedColumns.Where(each => !each.ColumnObject.ParentId.HasValue).OrderBy(each => each.ColumnObject.Sort)
                .ThenBy(each => each.ColumnObject.OrdinalPosition ?? 99999).ToList();

            var list = new List<ColumnObjectExtended<ColumnDocObject>>();
            // Example: roots A and B, where A has child A1 and A1 has child A2, give the order A,
            // A1, A2, B.
            CreateHierarchicalList(result, groupedColumns, list);
            return list;
        }

        /// <summary>
        /// Appends each given column to result and then recurses into the columns of allColumns
        /// whose ParentId equals its ColumnId, so every column is added right after its parent and
        /// before its later siblings. Children are looked up in the whole list on every call,
        /// without PrepareTreeStructure's level limits. Each sibling set is sorted by Sort and then
        /// by position.
        /// </summary>
        private void CreateHierarchicalList(IEnumerable<ColumnObjectExtended<ColumnDocObject>> specificLevelSubColumns, List<ColumnObjectExtended<ColumnDocObject>> allColumns, List<ColumnObjectExtended<ColumnDocObject>> result)
        {
            // A null input ends this branch. The recursive calls always pass a list, so there an
            // empty list ends the branch simply by not looping.
            if (specificLevelSubColumns == null)
                return;
            var sortedColumn = specificLevelSubColumns?.OrderBy(each => each.ColumnObject.Sort)
                .ThenBy(each => each.ColumnObject.OrdinalPosition ?? 99999);
            foreach (var column in sortedColumn)
            {
                result.Add(column);
                CreateHierarchicalList(
                    allColumns.Where(each => each.ColumnObject.ParentId == column.ColumnObject.ColumnId).ToList(), allColumns, result);
            }
        }

        /// <summary>
        /// Saves edited column rows in a fixed order: first column values, then term links, then
        /// each column is followed through FollowingService, then followers get an edited
        /// notification, and last the custom field values are saved. An empty row array saves
        /// nothing and counts as success. Any exception is reported against owner and gives false.
        /// </summary>
        public bool Update(Form owner, params ColumnRow[] rows)
        {
            if (rows.IsNullOrEmpty())
                return true;
            try
            {
                // The returned parameter objects, not the rows, supply the ids used for following
                // and notifications.
                var columns = UpdateColumns(rows);
                (new ColumnsService(App.StaticData.UnitOfWork)).UpdateTermLinks(rows);
                var followingService = new FollowingService(App.StaticData.UnitOfWork);
                foreach (var column in columns)
                {
                    followingService.StartFollowingObject(SharedObjectTypeEnum.ObjectType.Column, column.ColumnId);
                }
                // The returned value of this asynchronous call is not awaited here. It works
                // through the concurrent unit of work factory rather than the shared unit of work.
                new NotificationsSenderService(App.StaticData.ConcurrentUnitOfWorkFactory).SendManyObjectsEditedNotificationToFollowersAsync(
                    columns.Select(column => column.ColumnId).ToList(), SharedObjectTypeEnum.ObjectType.Column);

                // Each custom field container gets its owner's Id and ObjectType just before
                // saving, so the values are stored against the row's current identity. Rows
                // without custom fields are skipped.
                foreach (var row in rows.Where(x => x.CustomFields is not null))
                {
                    row.CustomFields.SetObjectId(row.Id);
                    row.CustomFields.SetObjectType(row.ObjectType);
                }
                CustomFieldContainer.SaveValuesForDefinition(rows.Select(x => x.CustomFields), App.StaticData.UnitOfWork.CustomField.UpdateCustomFieldValues);
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while updating columns:", owner);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Converts the rows with ConvertRowToItem and writes them in one command call. Returns the
        /// parameter objects so the caller can read their ColumnId values. Exceptions are not
        /// caught here.
        /// </summary>
        public Brivitro.Data.Base.Commands.Parameters.Types.Column[] UpdateColumns(ColumnRow[] rows)
        {
            var columns = rows.Select(x => ConvertRowToItem(x)).ToArray();
            Commands.Manipulation.Columns.UpdateColumns(columns);
            return columns;
        }
        /// <summary>
        /// The column is picked by table id and column name, not by column id.
        /// </summary>
        public bool UpdateColumnExternalId(Form owner, int tableId, string name, string externalId)
        {
            try
            {
                Commands.Manipulation.Columns.UpdateColumnExternalId(tableId, name, externalId);
                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while updating table external id", owner);
                return false;
            }
        }
        /// <summary>
        /// Same sequence as Update, but for ColumnRowSummary rows. Column values and their term
        /// data links are written together by a single command, with no separate term link service
        /// call. Null or empty input counts as success.
        /// </summary>
        public bool UpdateWithDataLinks(Form owner, params ColumnRowSummary[] rows)
        {
            if (rows == null || rows.Length == 0)
                return true;
            try
            {
                // Each item carries the column parameters plus the data links built by
                // ConvertRowToColumnWithDataLinks.
                var columns = rows.Select(x => ConvertRowToColumnWithDataLinks(x)).ToArray();
                Commands.Manipulation.Columns.UpdateColumnsWithDataLinks(columns);
                var followingService = new FollowingService(App.StaticData.UnitOfWork);
                foreach (var column in columns)
                {
                    followingService.StartFollowingObject(SharedObjectTypeEnum.ObjectType.Column, column.Column.ColumnId);
                }
                new NotificationsSenderService(App.StaticData.ConcurrentUnitOfWorkFactory).SendManyObjectsEditedNotificationToFollowersAsync(
                    columns.Select(column => column.Column.ColumnId).ToList(), SharedObjectTypeEnum.ObjectType.Column);

                foreach (var row in rows.Where(x => x.CustomFields is not null))
                {
                    row.CustomFields.SetObjectId(row.Id);
                    row.CustomFields.SetObjectType(row.ObjectType);
                }
                CustomFieldContainer.SaveValuesForDefinition(rows.Select(x => x.CustomFields), App.StaticData.UnitOfWork.CustomField.UpdateCustomFieldValues);
                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while updating columns:", owner);
                return false;
            }
        }

        /// <summary>
        /// Saves only rows whose RowState is not Unchanged. It writes them through the unit of
        /// work's column Update and records title, description and custom field history from the
        /// dictionaries passed in. It then marks the rows Unchanged, so a later call skips them,
        /// saves the custom field values and updates the custom field definitions from the saved
        /// data. Null input, or no changed rows, returns true without writing anything.
        /// </summary>
        public bool UpdateColumns(IEnumerable<ColumnRow> columns, Dictionary<int, Dictionary<string, string>> oldCustomFields, Dictionary<int, ObjectWithTitleAndDescription> titleAndDescriptionParametersForHistory, IHistoryInserterService historyInserterService, int? databaseId = null, Form owner = null)
        {
            // ToArray takes one snapshot, so the same rows are written, logged and reset even
            // though SetUnchanged changes the state this filter reads.
            var rowsToUpdateArray = columns?.Where(x => x.RowState != Brivitro.Model.Enums.ManagingRowsEnum.ManagingRows.Unchanged).ToArray();
            if (rowsToUpdateArray is null || !rowsToUpdateArray.Any())
                return true;
            try
            {
                var updated = App.StaticData.UnitOfWork.Column.Update(owner, rowsToUpdateArray);
                // A failed update (already reported to the user) saves nothing more and is returned.
                if (!updated)
                    return false;
                if (updated)
                {
                    // History is written before the rows are marked unchanged, using the two
                    // dictionaries the caller supplied.
                    HistoryColumnsParametersLookupValuesHelper.SaveTitleDescriptionCustomFieldsHistory(oldCustomFields, titleAndDescriptionParametersForHistory, rowsToUpdateArray, SharedObjectTypeEnum.ObjectType.Column, historyInserterService, databaseId);
                    foreach (var row in rowsToUpdateArray)
                    {
                        row.SetUnchanged();
                    }
                }

                foreach (var row in rowsToUpdateArray.Where(x => x.CustomFields is not null))
                {
                    row.CustomFields.SetObjectId(row.Id);
                    row.CustomFields.SetObjectType(row.ObjectType);
                }
                CustomFieldContainer.SaveValuesForDefinition(rowsToUpdateArray.Select(x => x.CustomFields), App.StaticData.UnitOfWork.CustomField.UpdateCustomFieldValues);
                // Definitions are updated from the saved data only here and in the two manual
                // column methods; UpdateColumnsWithDataLinks stops after saving the values.
                CustomFieldContainer.UpdateDefinitionValues(rowsToUpdateArray.Where(x => x.CustomFields is not null).SelectMany(x => x.CustomFields.CustomFieldsData));
                return true;
            }
            catch (Exception e)
            {
                GeneralExceptionHandling.Handle(e, "Error while updating columns", owner);
                return false;
            }
        }

        /// <summary>
        /// Same flow as UpdateColumns, for ColumnRowSummary rows, with the write going through the
        /// unit of work's UpdateWithDataLinks. The row filtering sits inside the try here, so an
        /// exception while filtering is also reported and gives false.
        /// </summary>
        public bool UpdateColumnsWithDataLinks(IEnumerable<ColumnRowSummary> columns, Dictionary<int, Dictionary<string, string>> oldCustomFields, Dictionary<int, ObjectWithTitleAndDescription> titleAndDescriptionParametersForHistory, IHistoryInserterService historyInserterService, int? databaseId = null, Form owner = null)
        {
            try
            {
                var rowsToUpdateArray = columns?.Where(x => x.RowState != Brivitro.Model.Enums.ManagingRowsEnum.ManagingRows.Unchanged).ToArray();
                if (rowsToUpdateArray is not null && rowsToUpdateArray.Any())
                {
                    var updated = App.StaticData.UnitOfWork.Column.UpdateWithDataLinks(owner, rowsToUpdateArray);
                    if (!updated)
                        return false;
                    if (updated)
                    {
                        HistoryColumnsParametersLookupValuesHelper.SaveTitleDescriptionCustomFieldsHistory(oldCustomFields, titleAndDescriptionParametersForHistory, rowsToUpdateArray, SharedObjectTypeEnum.ObjectType.Column, historyInserterService, databaseId);
                        foreach (var row in rowsToUpdateArray)
                        {
                            row.SetUnchanged();
                        }
                    }

                    foreach (var row in rowsToUpdateArray.Where(x => x.CustomFields is not null))
                    {
                        row.CustomFields.SetObjectId(row.Id);
                        row.CustomFields.SetObjectType(row.ObjectType);
                    }
                    CustomFieldContainer.SaveValuesForDefinition(rowsToUpdateArray.Select(x => x.CustomFields), App.StaticData.UnitOfWork.CustomField.UpdateCustomFieldValues);
                }

                return true;
            }
            catch (Exception e)
            {
                GeneralExceptionHandling.Handle(e, "Error while updating columns", owner);
                return false;
            }
        }

        /// <summary>
        /// Writes manually defined columns with the full field set from ConvertRowToManualItem. It
        /// then updates custom field definitions from every row's data and saves the values. Every
        /// row is expected to carry CustomFields here, whereas InsertManualColumn skips rows
        /// without them.
        /// </summary>
        public bool UpdateManualColumns(Form owner = null, params ColumnRow[] rows)
        {
            if (rows != null && rows.Length > 0)
            {
                try
                {
                    Commands.Manipulation.Columns.UpdateManualColumns(rows.Select(x => ConvertRowToManualItem(x)).ToArray());
                    CustomFieldContainer.UpdateDefinitionValues(rows.SelectMany(x => x.CustomFields.CustomFieldsData));
                    CustomFieldContainer.SaveValuesForDefinition(rows.Select(x => x.CustomFields), App.StaticData.UnitOfWork.CustomField.UpdateCustomFieldValues);
                }
                catch (Exception ex)
                {
                    GeneralExceptionHandling.Handle(ex, "Error while updating manual columns", owner);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Converts rows with ConvertRowToManualItem, but only the sort update command runs with
        /// them. No custom fields are saved.
        /// </summary>
        public bool UpdateColumnsSort(Form owner, params ColumnRow[] rows)
        {
            if (rows != null && rows.Length > 0)
            {
                try
                {
                    Commands.Manipulation.Columns.UpdateColumnsSort(rows.Select(x => ConvertRowToManualItem(x)).ToArray());
                }
                catch (Exception ex)
                {
                    GeneralExceptionHandling.Handle(ex, "Error while updating columns", owner);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Sends only id, title, description, sort, subtype and path for each row. Custom fields
        /// are not set on these parameters.
        /// </summary>
        public bool UpdateColumnsTitleAndDescription(Form owner, params ColumnRow[] rows)
        {
            if (rows != null && rows.Length > 0)
            {
                try
                {
                    Commands.Manipulation.Columns.UpdateColumnsTitleAndDescription(rows.Select(x => ConvertRowToColumnWithDescriptionAndTitle(x)).ToArray());
                }
                catch (Exception ex)
                {
                    GeneralExceptionHandling.Handle(ex, "Error while updating manual columns", owner);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Uses ConvertRowToColumnWithoutSort, which leaves Sort, Source and custom fields unset on
        /// the parameters.
        /// </summary>
        public bool UpdateColumnsWithoutSort(Form owner, params ColumnRow[] rows)
        {
            if (rows != null && rows.Length > 0)
            {
                try
                {
                    Commands.Manipulation.Columns.UpdateColumnsWithoutSort(rows.Select(x => ConvertRowToColumnWithoutSort(x)).ToArray());
                }
                catch (Exception ex)
                {
                    GeneralExceptionHandling.Handle(ex, "Error while updating manual columns", owner);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Inserts new manual columns and copies the ids back onto the rows by matching UniqueId.
        /// It then saves custom field values and definitions for the rows that have them. A null
        /// list returns true, while an empty list still reaches the insert command with an empty
        /// array.
        /// </summary>
        public bool InsertManualColumn(List<ColumnRow> rows, Form owner = null)
        {
            if (rows is not null)
            {
                try
                {
                    var columns = rows.Select(x => ConvertRowToManualItem(x));
                    // Materialised once, so the objects passed to the insert are the ones read
                    // back below. Enumerating the deferred Select again would build new objects,
                    // and the ColumnId values read afterwards come from these same instances.
                    var arrayFormColumns = columns.ToArray();
                    Commands.Manipulation.Columns.InsertManualColumns(arrayFormColumns);
                    foreach (var row in rows)
                    {
                        // When no parameter carries the row's UniqueId, the row keeps its previous
                        // Id.
                        var column = arrayFormColumns.FirstOrDefault(x => x.UniqueId == row.UniqueId);
                        row.Id = column?.ColumnId ?? row.Id;
                        if (row.CustomFields is not null)
                        {
                            row.CustomFields.SetObjectId(row.Id);
                            row.CustomFields.SetObjectType(row.ObjectType);
                        }
                    }
                    CustomFieldContainer.SaveValuesForDefinition(rows.Where(x => x.CustomFields is not null).Select(x => x.CustomFields), App.StaticData.UnitOfWork.CustomField.UpdateCustomFieldValues);
                    CustomFieldContainer.UpdateDefinitionValues(rows.Where(x => x.CustomFields is not null).SelectMany(x => x.CustomFields.CustomFieldsData));
                }
                catch (Exception ex)
                {
                    GeneralExceptionHandling.Handle(ex, "Error while inserting columns:", owner);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Builds the parameters for a regular column update: identity, descriptive and type
        /// fields, plus custom field values copied by CommonDBSupport.SetCustomFields. The table,
        /// parent, level and nullability fields are left unset.
        /// </summary>
        private Brivitro.Data.Base.Commands.Parameters.Types.Column ConvertRowToItem(ColumnRow row)
        {
            var columnParameter = new Brivitro.Data.Base.Commands.Parameters.Types.Column
            {
                ColumnId = row.Id,
                Name = row.Name,
                Title = row.Title,
                Description = row.Description,
                Sort = row.Sort,
                DataType = row.DataType,
                DataLength = row.DataLength,
                Subtype = row.Type,
                Path = row.Path,
                ExternalId = row.ExternalId,
                ComputedFormula = row.ComputedFormula,
                Source = row.Source,
            };
            CommonDBSupport.SetCustomFields(columnParameter, row);
            return columnParameter;
        }

        /// <summary>
        /// Builds the fuller parameter set used for manual columns. It includes UniqueId, for
        /// matching after an insert, and the tree fields ParentId and Level. DataType comes from
        /// DataTypeWithoutLength, and a blank or whitespace DataLength becomes null.
        /// </summary>
        private Brivitro.Data.Base.Commands.Parameters.Types.Column ConvertRowToManualItem(ColumnRow row)
        {
            var parameters = new Brivitro.Data.Base.Commands.Parameters.Types.Column()
            {
                UniqueId = row.UniqueId,
                Title = row.Title,
                Description = row.Description,
                TableId = row.TableId,
                Name = row.Name,
                DataType = row.DataTypeWithoutLength,
                DataLength = string.IsNullOrWhiteSpace(row.DataLength) ? null : row.DataLength,
                Nullable = row.Nullable,
                DefaultValue = row.DefaultValue,
                IsIdentity = row.IsIdentity,
                ComputedFormula = row.ComputedFormula,
                Source = row.Source,
                Position = row.Position,
                ParentId = row.ParentId,
                ColumnId = row.Id,
                Sort = row.Sort,
                Subtype = row.Type,
                Path = row.Path,
                Level = row.Level,
                ReportId = row.ReportId,
                ExternalId = row.ExternalId,
            };
            CommonDBSupport.SetCustomFields(parameters, row);
            return parameters;
        }
        private Brivitro.Data.Base.Commands.Parameters.Types.Column ConvertRowToColumnWithDescriptionAndTitle(ColumnRow row)
        {
            return new Brivitro.Data.Base.Commands.Parameters.Types.Column
            {
                ColumnId = row.Id,
                Title = row.Title,
                Description = row.Description,
                Sort = row.Sort,
                Subtype = row.Type,
                Path = row.Path
            };
        }
        /// <summary>
        /// Unlike ConvertRowToManualItem, this passes DataType and DataLength exactly as they are
        /// on the row.
        /// </summary>
        private Brivitro.Data.Base.Commands.Parameters.Types.Column ConvertRowToColumnWithoutSort(ColumnRow row)
        {
            return new Brivitro.Data.Base.Commands.Parameters.Types.Column()
            {
                Title = row.Title,
                Description = row.Description,
                TableId = row.TableId,
                Name = row.Name,
                DataType = row.DataType,
                DataLength = row.DataLength,
                Nullable = row.Nullable,
                DefaultValue = row.DefaultValue,
                IsIdentity = row.IsIdentity,
                ComputedFormula = row.ComputedFormula,
                Position = row.Position,
                ColumnId = row.Id,
                Subtype = row.Type,
                Path = row.Path,
                ReportId = row.ReportId,
                ExternalId = row.ExternalId
            };
        }
        /// <summary>
        /// Builds a column together with its term data links. Terms queued in LinkedTermsToInsert
        /// take precedence. Otherwise the links come from the LinkedTermIds whose title appears in
        /// the comma-separated string, and with neither, DataLinks stays unset. Each link points
        /// from a term to the column's parent object, with the column as destination. That parent
        /// is the report when the row's link object type is report-like, and the table otherwise.
        /// </summary>
        private ColumnWithDataLinks ConvertRowToColumnWithDataLinks(ColumnRowSummary row)
        {
            var result = new ColumnWithDataLinks();
            var column = new Brivitro.Data.Base.Commands.Parameters.Types.Column()
            {
                ColumnId = row.Id,
                Title = row.Title,
                Name = row.Name,
                Description = row.Description,
                Source = row.Source,
                Sort = row.Sort,
                DataType = row.DataType,
                DataLength = row.DataLength,
                Subtype = row.Type,
                Path = row.Path,
                ExternalId = row.ExternalId,
                ComputedFormula = row.ComputedFormula,
            };
            CommonDBSupport.SetCustomFields(column, row);
            result.Column = column;
            if (row.LinkedTermsToInsert?.Any() == true)
            {
                // TermId, and ReportId or TableId as chosen, must have values, since .Value is
                // read on each. DataLinks holds a deferred Select, so the links are built when it
                // is enumerated.
                result.DataLinks = row.LinkedTermsToInsert?.Select(x => new DataLinkObjectBase(
                    x.TermId.Value,
                    SharedObjectTypeEnum.TypeToString(row.DataLinkObjectType),
                    SharedObjectTypeEnum.IsReportLikeObject(row.DataLinkObjectType) ? row.ReportId.Value : row.TableId.Value,
                    objectLinkDestinationId: row.Id,
                    objectLinkDestinationDataLinkObjectType: SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column)
                ));
            }
            else
            {
                // An empty string means no links, so the result is returned with only Column set.
                if (string.IsNullOrEmpty(row.LinkedTermsCommaSeparatedString)) return result;
                // Titles are compared exactly, with no trimming and with empty pieces kept. For
                // "Sales, Cost" the pieces are "Sales" and " Cost", so a term titled "Cost" is not
                // linked.
                var termsToSaveStrings = row.LinkedTermsCommaSeparatedString.Split(',', StringSplitOptions.None);
                if (termsToSaveStrings?.Length > 0)
                {
                    var termsToSave = row.LinkedTermIds.Where(x => termsToSaveStrings.Contains(x.TermTitle));
                    result.DataLinks = termsToSave.Select(x => new DataLinkObjectBase(
                        x.TermId.Value,
                        SharedObjectTypeEnum.TypeToString(row.DataLinkObjectType),
                        SharedObjectTypeEnum.IsReportLikeObject(row.DataLinkObjectType) ? row.ReportId.Value : row.TableId.Value,
                        objectLinkDestinationId: row.Id,
                        objectLinkDestinationDataLinkObjectType: SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column)
                    ));
                }
            }
            return result;
        }
        /// <summary>
        /// Runs both constraint commands for the whole database, in this order:
        /// UpdateColumnsConstraintsSetNotPrimaryKeys first, then
        /// UpdateColumnsConstraintsPrimaryKeys. If the first throws, the second does not run and
        /// false is returned.
        /// </summary>
        public bool UpdateColumnsConstraints(int databaseId, Form owner = null)
        {
            try
            {
                Commands.Manipulation.Columns.UpdateColumnsConstraintsSetNotPrimaryKeys(databaseId);
                Commands.Manipulation.Columns.UpdateColumnsConstraintsPrimaryKeys(databaseId);
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while updating columns constraints:", owner);
                return false;
            }
            return true;
        }
        /// <summary>
        /// No owner form is passed to the error handler here, nor in UpdateColumnsFromManualImport.
        /// </summary>
        public bool UpdateColumnFromManualImport(Brivitro.Data.Base.Commands.Parameters.Types.Column column) 
        {
            try
            {
                Commands.Manipulation.Columns.UpdateColumnFromManualImport(column);
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while updating column:");
                return false;
            }
            return true;
        }
        /// <summary>
        /// additionalAction is passed to the command unchanged, together with the columns. That
        /// command supplies its Column and DbTransaction arguments.
        /// </summary>
        public bool UpdateColumnsFromManualImport(Brivitro.Data.Base.Commands.Parameters.Types.Column[] columns, Action<Brivitro.Data.Base.Commands.Parameters.Types.Column, System.Data.Common.DbTransaction> additionalAction = null)
        {
            try
            {
                Commands.Manipulation.Columns.UpdateColumnsFromManualImport(columns, additionalAction: additionalAction);
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while updating columns:");
                return false;
            }
            return true;
        }
        public List<ColumnWithTableAndDatabaseObject> GetDataByExternalId(int databaseId, string externalId)
        {
            return Commands.Select.Columns.GetObjectsByExternalId(databaseId, externalId);
        }

        /// <summary>
        /// For each lineage entry, looks up a column by name inside the source object, by ReportId
        /// when the source type is report-like and by TableId otherwise. It writes the found
        /// ColumnId to SourceColumnId, or -1 when there is none. Example: a report-like source with
        /// id 7 and column name "Amount" gets the id of the first column with ReportId 7 and Name
        /// "Amount".
        /// </summary>
        public void GetSourceColumnsId(List<ImportDataLineageModel> sourceColumnsObjects)
        {
            // ToList runs one FirstOrDefault query per entry before any id is written back.
            sourceColumnsObjects.Select(obj => new
            {
                ImportDataLineageModel = obj,
                Exists = table.FirstOrDefault(x =>
                    SharedObjectTypeEnum.IsReportLikeObject(SharedObjectTypeEnum.StringToType(obj.SourceObjectType)) ? x.ReportId == obj.SourceObjectId && x.Name == obj.SourceColumnName : x.TableId == obj.SourceObjectId && x.Name == obj.SourceColumnName)
            })
                .ToList()
                .ForEach(item =>
                {
                    item.ImportDataLineageModel.SourceColumnId = item.Exists != null ? item.Exists.ColumnId : -1;
                });
        }

        /// <summary>
        /// Same lookup as GetSourceColumnsId, applied to the target side, filling TargetColumnId
        /// with the found id or -1.
        /// </summary>
        public void SetTargetColumnsId(List<ImportDataLineageModel> targetColumnsObjects)
        {
            targetColumnsObjects.Select(obj => new
            {
                ImportDataLineageModel = obj,
                Exists = table.FirstOrDefault(x => 
                    SharedObjectTypeEnum.IsReportLikeObject(SharedObjectTypeEnum.StringToType(obj.TargetObjectType)) ? x.ReportId == obj.TargetObjectId && x.Name == obj.TargetColumnName : x.TableId == obj.TargetObjectId && x.Name == obj.TargetColumnName)
            })
                .ToList()
                .ForEach(item =>
                {
                    item.ImportDataLineageModel.TargetColumnId = item.Exists != null ? item.Exists.ColumnId : -1;
                });
        }

        /// <summary>
        /// Always returns an object carrying objectId. When no column has that id, Name, Title and
        /// Description are null.
        /// </summary>
        public ObjectWithTitleAndDescription GetColumnObjectWithTitleAndDescription(int objectId)
        {
            var result = context.Columns.Where(column => (column.ColumnId == objectId)).FirstOrDefault();
            return new ObjectWithTitleAndDescription()
            {
                ObjectId = objectId,
                Name = result?.Name,
                Title = result?.Title,
                Description = result?.Description,
            };
        }

        /// <summary>
        /// Returns the table's columns for profiling. It leaves out manually added columns (Source
        /// equal to the manual user type) and those whose Status is the deleted short code.
        /// </summary>
        public List<ColumnProfiledDataObject> GetColumnsProfilingDataInTables(int tableId)
        {
            var result = new List<ColumnProfiledDataObject>();
            result.AddRange(table.Where(column => tableId == column.TableId &&
                column.Source != UserTypeEnum.TypeToString(UserTypeEnum.UserType.Manual) &&
                column.Status != ObjectStatusEnum.StatusToShortString(ObjectStatusEnum.ObjectStatus.Deleted))
                .ProjectTo<ColumnProfiledDataObject>(mapper.ConfigurationProvider).ToList());

            return result;
        }

        /// <summary>
        /// Applies the same filters as GetColumnsProfilingDataInTables across every table of the
        /// database, reached through the column's Table navigation.
        /// </summary>
        public List<ColumnProfiledDataObject> GetColumnsProfilingDataInDatabase(int databaseId)
        {
            var result = new List<ColumnProfiledDataObject>();
            result.AddRange(table.Where(column => column.Table.DatabaseId == databaseId &&
                column.Source != UserTypeEnum.TypeToString(UserTypeEnum.UserType.Manual) &&
                column.Status != ObjectStatusEnum.StatusToShortString(ObjectStatusEnum.ObjectStatus.Deleted))
                .ProjectTo<ColumnProfiledDataObject>(mapper.ConfigurationProvider).ToList());

            return result;
        }

        /// <summary>
        /// Loads the first column with this id that passes the same manual and deleted filters.
        /// Mapping then happens on the loaded entity rather than by projection in the query.
        /// </summary>
        public ColumnProfiledDataObject GetColumnProfilingData(int columnId)
        {
            return mapper.Map<ColumnProfiledDataObject>(table.FirstOrDefault(columns => columnId == columns.ColumnId &&
                columns.Source != UserTypeEnum.TypeToString(UserTypeEnum.UserType.Manual) &&
                columns.Status != ObjectStatusEnum.StatusToShortString(ObjectStatusEnum.ObjectStatus.Deleted)));
        }
    }
}
