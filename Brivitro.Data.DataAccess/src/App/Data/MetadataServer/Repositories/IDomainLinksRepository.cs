/*
 * Repository contract for the Entity Framework DomainLinks entity, which the alias below pins to
 * the model type. Members insert links in bulk and delete them, and read one domain's links in
 * several result shapes. Others copy a domain's links to another domain and save links from the
 * domain side or from the object side. Async reads take a CancellationToken.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using System.Collections.Generic;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Domain;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Threading.Tasks;
using System.Threading;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Desktop;
using Brivitro.Shared.Enums;
using DomainLinks = Brivitro.Repository.EntityFrameworkModel.Models.DomainLinks;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    public interface IDomainLinksRepository : IRepository<DomainLinks>
    {
        /// <summary>
        /// Uses the fully qualified LinkedObject from Model.Data.Common.Objects, which this file
        /// doesn't import.
        /// </summary>
        void BulkInsertDomainLinks(Brivitro.Model.Data.Common.Objects.LinkedObject[] domainLinks);
        /// <summary>
        /// Takes a list of domain ids together with one object, given by a string type and an int
        /// id.
        /// </summary>
        void DeleteByDomainIdsAndObjectTypeAndObjectId(IList<int> domainIdsToDelete, string objectType, int objectId);
        Task<List<ObjectWithLinkForDomainArea>> GetDomainExistingLinksByIdAsync(int domainId, CancellationToken cancellationToken);
        List<AreaDomainLinkedObject> GetDomainLinkedObjects(int domainId);
        List<AreaDomainLinkedObject> GetDomainLinkedObjectsWithNestedAreas(int domainId);
        /// <summary>
        /// The object type here is the SharedObjectTypeEnum value, not a string as in the save and
        /// delete members.
        /// </summary>
        List<int> GetLinkedObjectIDsByDomainIDsAndObjectType(List<int> domainIDs, SharedObjectTypeEnum.ObjectType objectType);
        List<Brivitro.Model.Data.Common.Objects.LinkedObject> GetLinkedObjectsByDomainId(int domainId);
        IEnumerable<SharedObjectTypeEnum.ObjectType> GetObjectTypesByDomainIDs(List<int> domainIDs);
        void ProcessSavingDataLinks(int domainId, IEnumerable<ObjectWithLinkForDomainAreaExtended> objectsWithLink);
        /// <summary>
        /// Both arguments are int domain ids, with the copied domain first and the new one second;
        /// swapping them still compiles.
        /// </summary>
        void DuplicateDomainLinks(int copiedDomainId, int newDomainId);
        /// <summary>
        /// maxResultsCount is nullable, so callers may pass null; types is a sequence of type
        /// strings.
        /// </summary>
        Task<List<ObjectWithLinkForDomainArea>> GetObjectsWithDataLinksAsync(int domainId, string filter, IEnumerable<string> types, int? maxResultsCount, CancellationToken cancellationToken);
        /// <summary>
        /// Object-side counterpart of ProcessSavingDataLinks: it takes one object, given by id and
        /// string type, and the domains or areas selected for it.
        /// </summary>
        void UpdateLinksToObject(int objectId, string objectType, IEnumerable<IDomainsAreasLinkSelectable> objectsWithLink);
    }
}
