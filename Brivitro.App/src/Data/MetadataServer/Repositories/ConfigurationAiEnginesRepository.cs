/*
 * Binds the generic Repository base to ConfigurationAiEngines entities and RepositoryDbContext. It
 * adds no members, so every operation comes from the base.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.Data.MetadataServer.Repositories;

public sealed class ConfigurationAiEnginesRepository : Repository<ConfigurationAiEngines>, IConfigurationAiEnginesRepository
{
    public ConfigurationAiEnginesRepository(RepositoryDbContext context) : base(context)
    {
    }
}
