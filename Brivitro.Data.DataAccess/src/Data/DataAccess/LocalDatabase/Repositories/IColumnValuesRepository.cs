/*
 * Repository contract for ColumnValues that returns lists of ColumnValuesDataObject for a column,
 * a table or a whole database.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.DataProfiling;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public interface IColumnValuesRepository : IRepository<ColumnValues>
    {
        List<ColumnValuesDataObject> GetListOfValues(int columnId);
        List<ColumnValuesDataObject> GetListOfValuesForTable(int tableId, string sampleData);
        List<ColumnValuesDataObject> SelectColumnValuesDataObjectForTables(int tableId, string sampleData);
        /// <summary>
        /// The result is keyed by an int, with one list of values per key.
        /// </summary>
        Dictionary<int, List<ColumnValuesDataObject>> SelectColumnValuesDataObjectInDatabase(int databaseId, string sampleData);
    }
}
