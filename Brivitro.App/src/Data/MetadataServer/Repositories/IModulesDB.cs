/*
 * Declares the repository contract for modules over the Entity Framework Modules entity. It offers
 * a nullable per-database count and module lists, with two overloads of the description-free list.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using System.Collections.Generic;
using Brivitro.Model.Data.Modules;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    public interface IModulesDB : IRepository<Modules>
    {
        int? CountModulesScalarQuery(int databaseId);
        List<ModuleObject> GetDataByDatabase(int databaseId);
        List<ModuleWithoutDescriptionObject> GetDataByDatabaseWithoutDescription();
        List<ModuleWithoutDescriptionObject> GetDataByDatabaseWithoutDescription(int? databaseId);
    }
}
