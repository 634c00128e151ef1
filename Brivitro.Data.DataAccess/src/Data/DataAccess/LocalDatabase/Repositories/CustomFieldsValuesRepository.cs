/*
 * Exposes CustomFieldsValues rows through the generic repository and its interface, adding no
 * members of its own.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public sealed class CustomFieldsValuesRepository : Repository<CustomFieldsValues>, ICustomFieldsValuesRepository
    {
        #region Constructors
        /// <summary>
        /// Hands the context unchanged to the base constructor.
        /// </summary>
        public CustomFieldsValuesRepository(RepositoryDbContext context)
            : base(context)
        { }
        #endregion
    }
}
