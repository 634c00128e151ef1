/*
 * Reads change history rows, either the list of changes for one column of one row in a given
 * table, newest first, or the stored value of a single history entry.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories;

public sealed class ChangesHistoryRepository : Repository<ChangesHistory>, IChangesHistoryRepository
{
    public ChangesHistoryRepository(RepositoryDbContext context) : base(context)
    {

    }

    public IEnumerable<ChangesHistory> SelectChangedHistoryModels(int objectId, string columnName, string tableName)
    {
        // The query is returned unexecuted, so it runs each time the result is enumerated, newest
        // CreationDate first.
        return table.Where(changesHistory => changesHistory.RowId == objectId && changesHistory.Column == columnName && changesHistory.Table == tableName).OrderByDescending(changesHistory => changesHistory.CreationDate);
    }

    public string SelectHtmlTextByChangesHistoryId(int changesHistoryId)
    {
        // Returns null when no entry has the id; otherwise the whole row is loaded and its Value
        // returned.
        return table.Where(changesHistory => changesHistory.ChangesHistoryId == changesHistoryId).FirstOrDefault()?.Value;
    }
}
