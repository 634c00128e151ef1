using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    /// <summary>
    /// Repository for custom field values; it has only the generic repository operations.
    /// </summary>
    public interface ICustomFieldsValuesRepository : IRepository<CustomFieldsValues>
    {
    }
}
