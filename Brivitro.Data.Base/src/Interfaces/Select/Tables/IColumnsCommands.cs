/*
 * Declares column lookups by table, report, database, name, path, external id and parent column,
 * returning plain, view, reference, documentation and table-and-database column shapes. Every
 * member ends with an optional DbTransaction. Some members return List and others IEnumerable, so
 * only the List results offer indexing and Count.
 */
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Model.Data.Tables.Columns;

namespace Brivitro.Data.Base.Interfaces.Select.Tables
{
    public interface IColumnsCommands
    {
        /// <summary>
        /// objectExternalId is required here, whereas IReportsCommands.GetColumnIdByName gives it a
        /// default of null.
        /// </summary>
        public int? GetObjectIdByName(int databaseId, string schema, string tableName, string objectType, string columnName, string objectExternalId, DbTransaction transaction = null);
        /// <summary>
        /// This overload has no default for columnId, so GetTableColumns(5) binds only to the
        /// overload below. GetTableColumns(5, null) fails to compile as ambiguous, because null
        /// converts to both int? and string.
        /// </summary>
        public List<ColumnObject> GetTableColumns(int tableId, int? columnId, string notWithStatus = null, DbTransaction transaction = null);
        public List<ColumnObject> GetTableColumns(int tableId, string notWithStatus = null, DbTransaction transaction = null);
        public ColumnObject GetColumnById(int columnId, DbTransaction transaction = null);
        public List<ColumnObject> GetTableColumnsByTableIdAndPath(int tableId, string path, string notWithStatus = null, DbTransaction transaction = null);
        public List<ColumnObject> GetReportColumns(int reportId, string notWithStatus = null, DbTransaction transaction = null);
        /// <summary>
        /// objectTypes is a single string despite the plural name, and path is required, unlike the
        /// optional path-free lookups above.
        /// </summary>
        public ColumnWithTableAndDatabaseObject GetObjectByName(int databaseId, string schema, string tableName, string objectTypes, string columnName, string path, DbTransaction transaction = null);
        /// <summary>
        /// Returns only the ids of the child columns, not column objects.
        /// </summary>
        IEnumerable<int> GetChildColumns(int columnId, DbTransaction transaction = null);
        IEnumerable<ColumnObject> GetColumnsByDatabaseId(int databaseId, DbTransaction transaction = null);
        IEnumerable<ColumnObject> GetColumnsByTableId(int tableId, DbTransaction transaction = null);
        IEnumerable<ColumnViewObject> GetColumnsForLineageByDatabaseId(int databaseId, DbTransaction transaction = null);
        IEnumerable<ColumnViewObject> GetColumnsByColumnName(string name, DbTransaction transaction = null);
        List<ColumnWithReferenceObject> GetColumnsWithReferences(int tableId, string notWithStatus = null, DbTransaction transaction = null);
        List<ColumnDocObject> GetColumnsDoc(int tableId, DbTransaction transaction = null);
        public List<ColumnWithTableAndDatabaseObject> GetObjectsByExternalId(int databaseId, string externalId, DbTransaction transaction = null);
    }
}
