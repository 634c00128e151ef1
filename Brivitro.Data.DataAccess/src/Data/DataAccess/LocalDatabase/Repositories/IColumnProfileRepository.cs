/*
 * Repository contract for ColumnProfile that returns ColumnProfileObject values for one column id.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.DataProfiling;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public interface IColumnProfileRepository : IRepository<ColumnProfile>
    {
        List<ColumnProfileObject> GetColumnProfileObjects(int columnId);
    }
}
