/*
 * Exposes the generic Repository operations for the DqRuleRuns entity over the shared
 * RepositoryDbContext; it adds nothing beyond a constructor that passes the context to the base.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using System.Diagnostics.CodeAnalysis;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.Data.MetadataServer.Repositories;

[ExcludeFromCodeCoverage]
public sealed class DataQualityRuleRunsRepository : Repository<DqRuleRuns>, IDataQualityRuleRunsRepository
{
    public DataQualityRuleRunsRepository(RepositoryDbContext context) : base(context) { }
}
