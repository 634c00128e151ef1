/*
 * Declares the glossary repository over the Databases entity set, so glossaries are read from the
 * same rows as other documentations. It offers lookups by id, title, area or domain, menu data in
 * sync and async forms, and checks for title collisions.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Glossary;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public interface IGlossaryRepository : IRepository<Databases>
    {
        Databases GetByTitle(string title);
        List<DocumentationForMenuObject> GetDataForMenu();
        Task<List<DocumentationForMenuObject>> GetDataForMenuAsync();
        List<GlossaryObject> GetGlossaries();
        List<GlossaryObject> GetGlossariesByArea(int areaId);
        List<GlossaryObject> GetGlossariesByDomain(int domainId);
        List<GlossaryObject> GetGlossariesByAreaIncludeNestedAreas(int areaId);
        List<GlossaryObject> GetGlossariesByDomainIncludeNestedAreas(int domainId);
        GlossaryObject GetGlossaryById(int documentationId);
        /// <summary>
        /// The existing numbers come back as strings, not integers.
        /// </summary>
        List<string> GetTitleExistingNumbers(string title);
        bool CheckIfTitleExists(string newDatabaseBaseName);
        bool Exists(int objectId);
    }
}
