/*
 * Exposes Licenses rows through the inherited generic repository and ILicensesRepository, adding
 * no queries or behaviour of its own.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Data.DataAccess.LocalDatabase.Repositories;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore;



namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public sealed class LicensesRepository : Repository<Licenses>, ILicensesRepository
    {
        public LicensesRepository(RepositoryDbContext context) : base(context) { }
    }
}
