/*
 * Reads column value lists at three scopes: one column, one table, or a whole database, where
 * results come in a dictionary keyed by int. It also deletes lists by column ids or by database,
 * and inserts lists from navigation objects.
 */
using System.Collections.Generic;
using Brivitro.App.DataProfiling.Models;
using Brivitro.Model.Data.DataProfiling;

namespace Brivitro.App.DataProfiling.Services
{
    public interface IColumnValuesService
    {
        List<ColumnValuesDataObject> SelectColumnValuesDataObjectForColumn(int columnId);
        List<ColumnValuesDataObject> SelectColumnValuesDataObjectForTable(int tableId);
        Dictionary<int, List<ColumnValuesDataObject>> SelectColumnValuesDataObjectInDatabase(int databaseId);
        void DeleteColumnListValues(List<int> columnsIds);
        void DeleteColumnListValues(int databaseId);
        void InsertColumnValues(List<ColumnNavigationObject> columnNavigationObject);
    }
}
