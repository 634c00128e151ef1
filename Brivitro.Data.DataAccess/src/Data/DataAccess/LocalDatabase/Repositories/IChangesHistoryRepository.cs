/*
 * Repository contract for ChangesHistory that reads history rows by object id, column name and
 * table name, and reads HTML text by history id.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public interface IChangesHistoryRepository : IRepository<ChangesHistory>
    {
        IEnumerable<ChangesHistory> SelectChangedHistoryModels(int objectId, string columnName, string tableName);
        string SelectHtmlTextByChangesHistoryId(int changesHistoryId);
    }
}
