/*
 * Repository contract for Datatypes that returns data types as a list of strings.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public interface IDataTypesRepository : IRepository<Datatypes>
    {
        List<string> GetDataTypes();
    }
}
