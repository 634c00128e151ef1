/*
 * Declares the column repository contract as an IRepository over the Columns entity. It adds reads
 * that return ColumnRow, ColumnRowSummary, ColumnObject and profiling shapes, selected by column,
 * table, report or database id, by name or by external id. Its writes return a bool success flag,
 * except one UpdateColumns overload that returns a Column array. Several reads take a
 * custom-fields support object, and many writes take an owner Form that defaults to null.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Windows.Forms;
using Brivitro.App.Classes.Synchronize;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.App.Data.MetadataServer.Model;
using Brivitro.App.History.Services;
using Brivitro.App.MenuTree.Models;
using Brivitro.App.Tools.CustomFields;
using Brivitro.App.UserControls.InterfaceTables.Model;
using Brivitro.CustomControls;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.DataProfiling;
using Brivitro.Model.Data.History;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Data.MetadataServer.Repositories;
using Columns = Brivitro.Repository.EntityFrameworkModel.Models.Columns;

/// <summary>
/// Columns here is the alias declared just above for the entity model type.
/// IRepository&lt;Columns&gt; and GetColumnsByLookupId therefore refer to that entity and not to
/// the Brivitro.Model.Data.Tables.Columns namespace that is also imported.
/// </summary>
public interface IColumnsRepository : IRepository<Columns>
{
    /// <summary>
    /// These lookups take CustomFieldsSupport, while GetReportsColumnsByDatabaseId and
    /// GetTablesColumnsByDatabaseId take BaseCustomFieldsSupport, so callers must pass the type
    /// each signature names.
    /// </summary>
    ColumnRow GetColumnById(int columnId, CustomFieldsSupport customFieldsSupport);
    IEnumerable<ColumnRowSummary> GetColumnsByName(string name, CustomFieldsSupport customFieldsSupport);
    IEnumerable<ColumnObject> GetColumnsByTableId(int tableId);
    /// <summary>
    /// customFieldsSupport is optional here and defaults to null, unlike GetColumnById and
    /// GetColumnsByName, which require it.
    /// </summary>
    IEnumerable<ColumnRowSummary> GetColumnsForLineageByDatabaseId(int databaseId, CustomFieldsSupport customFieldsSupport = null);
    List<ColumnWithTableAndDatabaseObject> GetDataByExternalId(int databaseId, string externalId);
    ColumnWithTableAndDatabaseObject GetDataByName(int databaseId, string schema, string tableName, string objectTypes, string columnName, string path);
    /// <summary>
    /// notDeletedOnly defaults to false in every read that has it, so leaving it out is the same as
    /// passing false.
    /// </summary>
    List<ColumnObject> GetDataByReport(int reportId, bool notDeletedOnly = false);
    List<ColumnObject> GetDataByTable(int tableId, bool notDeletedOnly = false);
    List<ColumnObjectExtended<ColumnDocObject>> GetDataByTableDoc(int tableId);
    List<ColumnWithReferenceObject> GetDataByTableWithReferences(int tableId, bool notDeletedOnly = false);
    List<ColumnObjectExtended<ColumnObject>> GetHierarchicalDataByReport(int reportId, bool notDeletedOnly = false);
    List<ColumnObjectExtended<ColumnObject>> GetHierarchicalDataByTable(int tableId, bool notDeletedOnly = false);
    /// <summary>
    /// Returns a nullable int, so callers must handle a null id. Unlike GetDataByName, it takes a
    /// single objectType and an objectExternalId instead of objectTypes and a path.
    /// </summary>
    int? GetObjectIdByName(int databaseId, string schema, string tableName, string objectType, string columnName, string objectExternalId);
    IEnumerable<ColumnRow> GetReportsColumnsByDatabaseId(int databaseId, BaseCustomFieldsSupport customFieldsSupport);
    List<ColumnObject> GetTableColumnsByTableIdAndColumnPath(int tableId, string path, bool notDeletedOnly = false);
    IEnumerable<ColumnRow> GetTablesColumnsByDatabaseId(int databaseId, BaseCustomFieldsSupport customFieldsSupport);
    bool InsertManualColumn(List<ColumnRow> rows, Form owner = null);
    /// <summary>
    /// This and the other params ColumnRow[] members accept any number of rows inline, including
    /// none. Owner comes first here and so has no default, except in UpdateManualColumns, where
    /// owner defaults to null ahead of the params array.
    /// </summary>
    bool Update(Form owner, params ColumnRow[] rows);
    /// <summary>
    /// UpdateColumns is overloaded: this form returns Column[], while the IEnumerable form below
    /// returns bool. That form also takes old custom-field values and title and description data,
    /// both keyed by int, plus an IHistoryInserterService.
    /// </summary>
    Column[] UpdateColumns(ColumnRow[] rows);
    bool UpdateColumnExternalId(Form owner, int tableId, string name, string externalId);
    bool UpdateColumnFromManualImport(Column column);
    bool UpdateColumns(IEnumerable<ColumnRow> columns, Dictionary<int, Dictionary<string, string>> oldCustomFields, Dictionary<int, ObjectWithTitleAndDescription> titleAndDescriptionParametersForHistory, IHistoryInserterService historyInserterService, int? databaseId = null, Form owner = null);
    bool UpdateColumnsConstraints(int databaseId, Form owner = null);
    /// <summary>
    /// additionalAction has the type Action&lt;Column, DbTransaction&gt;, so any callback supplied
    /// receives a Column and a DbTransaction. It defaults to null.
    /// </summary>
    bool UpdateColumnsFromManualImport(Column[] columns, Action<Column, DbTransaction> additionalAction = null);
    bool UpdateColumnsSort(Form owner, params ColumnRow[] rows);
    bool UpdateColumnsTitleAndDescription(Form owner, params ColumnRow[] rows);
    bool UpdateColumnsWithDataLinks(IEnumerable<ColumnRowSummary> columns, Dictionary<int, Dictionary<string, string>> oldCustomFields, Dictionary<int, ObjectWithTitleAndDescription> titleAndDescriptionParametersForHistory, IHistoryInserterService historyInserterService, int? databaseId = null, Form owner = null);
    bool UpdateColumnsWithoutSort(Form owner, params ColumnRow[] rows);
    bool UpdateManualColumns(Form owner = null, params ColumnRow[] rows);
    bool UpdateWithDataLinks(Form owner, params ColumnRowSummary[] rows);
    /// <summary>
    /// GetSourceColumnsId and SetTargetColumnsId return void, so any output can reach the caller
    /// only through the ImportDataLineageModel list passed in.
    /// </summary>
    void GetSourceColumnsId(List<ImportDataLineageModel> sourceParametersObjects);
    void SetTargetColumnsId(List<ImportDataLineageModel> targetParametersObjects);
    /// <summary>
    /// Unlike the other reads, this returns the Columns entity type rather than a model object.
    /// </summary>
    IEnumerable<Columns> GetColumnsByLookupId(int lookupId);
    ObjectWithTitleAndDescription GetColumnObjectWithTitleAndDescription(int objectId);
    ColumnObject GetDataByTableId(int tableId, int columnId);
    /// <summary>
    /// Profiling data comes at three scopes: a table id, a database id, and a single column id. The
    /// last returns one object instead of a list.
    /// </summary>
    List<ColumnProfiledDataObject> GetColumnsProfilingDataInTables(int tableId);
    List<ColumnProfiledDataObject> GetColumnsProfilingDataInDatabase(int databaseId);
    ColumnProfiledDataObject GetColumnProfilingData(int columnId);
}
