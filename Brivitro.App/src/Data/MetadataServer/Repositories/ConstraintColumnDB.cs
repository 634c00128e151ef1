/*
 * Binds the generic Repository base to UniqueConstraintsColumns entities over RepositoryDbContext.
 * With no members of its own, all behaviour is inherited.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.Data.MetadataServer.Repositories;

public sealed class ConstraintColumnDB : Repository<UniqueConstraintsColumns>, IConstraintColumnDB
{
    public ConstraintColumnDB(RepositoryDbContext context) : base(context)
    {
    }
}
