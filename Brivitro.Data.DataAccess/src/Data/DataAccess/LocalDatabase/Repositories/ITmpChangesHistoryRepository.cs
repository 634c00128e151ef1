/*
 * Declares the repository over TmpChangesHistory. Its one query returns ChangesHistory entities
 * for a given database id and update id.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public interface ITmpChangesHistoryRepository : IRepository<TmpChangesHistory>
    {
        List<ChangesHistory> SelectTmpChangesHistory(int databaseId, int updateId);
    }
}
