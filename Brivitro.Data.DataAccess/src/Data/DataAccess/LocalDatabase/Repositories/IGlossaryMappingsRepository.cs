/*
 * Declares the repository contract for glossary mapping rows on top of the generic IRepository
 * over GlossaryMappings. It adds typed reads of data links, linkable objects and terms with their
 * links, plus inserts, removals and updates. The generic reads require a result class with a
 * parameterless constructor, so each caller picks the model that rows are projected into.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.Glossary;
using Brivitro.Model.Data.Glossary.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public interface IGlossaryMappingsRepository : IRepository<GlossaryMappings>
    {
        void AddGlossaryMappings(GlossaryMappings[] mappings);
        /// <summary>
        /// This overload is keyed only by a term id. The ordering flag defaults to false, so
        /// callers must opt in to show-schema ordering.
        /// </summary>
        List<T> GetDataLinks<T>(int termId, bool applyWithShowSchemaOrdering = false) where T : DataLinkObjectExtended, new();
        List<T> GetDataLinks<T>(int? termId, int? objectId, string objectType, bool applyWithShowSchemaOrdering = false) where T : DataLinkObjectExtended, new();
        List<T> GetLinkableObjects<T>(int? objectId, string objectType, string elementType) where T : LinkableObject, new();
        /// <summary>
        /// The method returns a Task and also has an out parameter, so it cannot itself be async.
        /// The command is therefore assigned before the task is handed back, and a caller can hold
        /// it while the query is still running.
        /// </summary>
        System.Threading.Tasks.Task<List<ObjectWithDataLinkExtended>> GetObjectsWithDataLinksAsync(int? termId, string name, bool mappedOnly, IEnumerable<SharedObjectTypeEnum.ObjectType> types, int? maxResultsCount, bool getColumnsAndParameters, out Brivitro.Data.Base.Commands.Executing.ICommandExtended command);
        List<T> GetTermsAndTermLinks<T>(int? termId, int? objectId, int? elementId, string objectType, string elementType) where T : TermObjectWithLink, new();
        System.Threading.Tasks.Task<List<T>> GetTermsAndTermLinksAsync<T>(int? termId, int? objectId, int? elementId, string objectType, string elementType, System.Threading.CancellationToken cancellationToken) where T : TermObjectWithLink, new();
        bool InsertDataLink(IGlossaryMappingInsertable item);
        /// <summary>
        /// One removal overload takes mapping ids alone. The other is scoped to an object and
        /// element and takes its own list of ids.
        /// </summary>
        void RemoveGlossaryMappings(IList<int> mappingIds);
        void RemoveGlossaryMappings(int objectId, string objectType, int elementId, string elementType, List<int> idsToDelete);
        void UpdateGlossaryMappingObjectType(int objectId, SharedObjectTypeEnum.ObjectType objectType, SharedObjectTypeEnum.ObjectType newObjectType);
        void UpdateGlossaryMappings(IDictionary<int, string> items);
    }
}
