/*
 * Exposes the generic repository for Datatypes plus a query listing each distinct Datatype value
 * in ascending order.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories;

public sealed class DataTypesRepository : Repository<Datatypes>, IDataTypesRepository
{
    public DataTypesRepository(RepositoryDbContext context)
        : base(context)
    {
    }

    public List<string> GetDataTypes()
    {
        // Duplicate values collapse to one entry; an empty table yields an empty list.
        return table.Select(dataType => dataType.Datatype)
            .Distinct()
            .OrderBy(dataType => dataType)
            .ToList();
    }
}
