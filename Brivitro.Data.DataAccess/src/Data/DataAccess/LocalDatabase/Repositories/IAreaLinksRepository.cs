/*
 * Repository contract for the Entity Framework AreaLinks entity, with members that parallel the
 * domain-links contract at area level. It reads linked objects and their object types for one or
 * many area ids, inserts links in bulk, deletes a single link, and saves links from the area side
 * or from the object side. The alias pins the AreaLinks name to the model type.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Domain;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Desktop;
using Brivitro.Shared.Enums;
using AreaLinks = Brivitro.Repository.EntityFrameworkModel.Models.AreaLinks;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public interface IAreaLinksRepository : IRepository<AreaLinks>
    {
        /// <summary>
        /// Returns AreaLinks entities, not the LinkedObject projection returned by most other reads
        /// here.
        /// </summary>
        IEnumerable<AreaLinks> GetAreaLinksByIds(IEnumerable<int> ids);
        IEnumerable<LinkedObject> GetLinkedObjectsByAreaId(int areaId);
        IEnumerable<SharedObjectTypeEnum.ObjectType> GetObjectTypesByAreaIDs(List<int> areaIDs);
        List<int> GetLinkedObjectIDsByAreaIDsAndObjectType(List<int> areaIDs, SharedObjectTypeEnum.ObjectType objectType);
        void BulkInsertAreaLinks(LinkedObject[] duplicatedAreaLinks);
        Task<List<ObjectWithLinkForDomainArea>> GetAreaExistingLinksByIdAsync(int areaId, CancellationToken cancellationToken);
        /// <summary>
        /// Takes one areaId, whereas the domain counterpart takes a list of domain ids.
        /// </summary>
        void DeleteByAreaIdAndObjectTypeAndObjectId(int areaId, string objectType, int objectId);
        List<AreaDomainLinkedObject> GetAreaLinkedObjects(int areaId);
        List<AreaDomainLinkedObject> GetAreaLinkedObjectsWithNestedAreas(int areaId);
        void ProcessSavingDataLinks(int areaId, IEnumerable<ObjectWithLinkForDomainAreaExtended> objectsWithLink);
        void UpdateLinksToObject(int objectId, string objectType, IEnumerable<IDomainsAreasLinkSelectable> objectsWithLink);
    }
}
