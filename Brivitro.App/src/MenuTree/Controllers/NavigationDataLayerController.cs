/*
 * Caches the data behind the navigation menu tree. The getters shown here load their data through
 * StaticData's unit of work, keep it in a field, and return that field on later calls.
 * ClearAllData sets the caches back to null, so the next getter call queries again.
 * ForceLoadingData fills the caches one after another through the shared StaticData.UnitOfWork.
 * ForceLoadingDataAsync starts the async loaders together, and each async loader shown opens its
 * own unit of work from the concurrent factory.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.App.Documentation.Services;
using Brivitro.App.MenuTree.Collections;
using Brivitro.App.DataProfiling.Services;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Areas;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Domain;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using AutoMapper;
using Brivitro.App.Data.MetadataServer;

namespace Brivitro.App.MenuTree.Controllers
{
    public partial class NavigationDataLayerController : INavigationDataLayerController
    {
        private IProgressService progressService;
        private IDataProfilingService dataProfilingService;
        private IDataProfilingManagerService dataProfilingManagerService;
        private IMapper mapper;

        /// <summary>
        /// Each cache is null until its getter first runs, and null again after ClearAllData.
        /// </summary>
        private Dictionary<int, DocumentationForMenuObject> allMenuDatabases;
        private Dictionary<int, DocumentationForMenuObject> allMenuGlossaries;
        private Dictionary<int, DomainForMenuObject> allMenuDomains;
        private IndexedDictionary<int, AreaForMenuObject, int> allMenuAreas;
        /// <summary>
        /// Keyed by object type. Each value is a dictionary of that type's menu objects keyed by
        /// Id, as built in ForceLoadingData.
        /// </summary>
        private IndexedDictionaryForDictionary<SharedObjectTypeEnum.ObjectType, ObjectForMenuObject> allMenuObjects;
        private IndexedDictionary<int, TermForMenuObject, int> allMenuTerms;
        private Dictionary<int, GlossaryTermTypes> allGlossaryEntryTypes;
        /// <summary>
        /// Keyed by the ParentId of the link, so a parent with no links has no entry.
        /// </summary>
        private Dictionary<int, HashSet<LinkedObject>> allMenuDomainLinks;
        private Dictionary<int, HashSet<LinkedObject>> allMenuAreaLinks;

        public NavigationDataLayerController(IProgressService progressService, IDataProfilingService dataProfilingService, IDataProfilingManagerService dataProfilingManagerService, IMapper mapper)
        {
            this.progressService = progressService;
            this.dataProfilingService = dataProfilingService;
            this.dataProfilingManagerService = dataProfilingManagerService;
            this.mapper = mapper;
        }

        public void ForceLoadingData()
        {
            GetAreaMenuObjects();
            GetDomainMenuObjects();
            GetDatabaseMenuObjects();
            GetGlossaryMenuObjects();
            GetMenuObjects(SharedObjectTypeEnum.ObjectType.Table);
            GetMenuObjects(SharedObjectTypeEnum.ObjectType.Report);
            // Groups every menu object from the table repository by ObjectTypeEnum. The factory
            // given to GetOrAdd builds an Id-keyed dictionary from the group's members.
            // ToDictionary throws if two objects in one group share an Id.
            StaticData.UnitOfWork.Table.GetAllObjectsForMenu().GroupBy(x => x.ObjectTypeEnum).ForEach(x => allMenuObjects.GetOrAdd(x.Key, y => x.ToDictionary(key => key.Id)));
            StaticData.UnitOfWork.Procedure.GetAllObjectsForMenu().GroupBy(x => x.ObjectTypeEnum).ForEach(x => allMenuObjects.GetOrAdd(x.Key, y => x.ToDictionary(key => key.Id)));
            StaticData.UnitOfWork.Report.GetAllObjectsForMenu().GroupBy(x => x.ObjectTypeEnum).ForEach(x => allMenuObjects.GetOrAdd(x.Key, y => x.ToDictionary(key => key.Id)));
            GetTermMenuObjects();
            GetTermTypesObjects();
            GetLinkedObjects(SharedObjectTypeEnum.ObjectType.AreaToSoftwareListLink);
            GetLinkedObjects(SharedObjectTypeEnum.ObjectType.DomainToSoftwareListLink);
        }

        public async Task ForceLoadingDataAsync()
        {
            // Task.WhenAll lets the loaders run concurrently. It completes only when all of them
            // finish, and the await rethrows if any loader faulted.
            await Task.WhenAll(
                GetAreaMenuObjectsAsync(),
                GetDomainMenuObjectsAsync(),
                GetDatabaseMenuObjectsAsync(),
                GetGlossaryMenuObjectsAsync(),
                GetObjectMenuObjectsAsync(),
                GetTermMenuObjectsAsync(),
                GetTermTypesObjectsAsync(),
                GetLinkedObjectsAsync(SharedObjectTypeEnum.ObjectType.AreaToSoftwareListLink),
                GetLinkedObjectsAsync(SharedObjectTypeEnum.ObjectType.DomainToSoftwareListLink)
                );
        }

        /// <summary>
        /// Only the references are dropped. Callers that kept an earlier returned dictionary still
        /// hold the old data.
        /// </summary>
        public void ClearAllData()
        {
            this.allMenuDatabases = null;
            this.allMenuGlossaries = null;
            this.allMenuDomains = null;
            this.allMenuAreas = null;
            this.allMenuObjects = null;
            this.allMenuTerms = null;
            this.allMenuDomainLinks = null;
            this.allMenuAreaLinks = null;
            ClearAllGlossaryEntryTypes();
        }

        /// <summary>
        /// Lets term types be reloaded without discarding the other caches.
        /// </summary>
        public void ClearAllGlossaryEntryTypes()
        {
            this.allGlossaryEntryTypes = null;
        }

        public Dictionary<int, GlossaryTermTypes> GetTermTypesObjects()
        {
            // Runs the query only on first use or after a clear. ToDictionary throws if two term
            // types share a TermTypeId.
            if (this.allGlossaryEntryTypes == null)
            {
                this.allGlossaryEntryTypes = StaticData.UnitOfWork.GlossaryTermTypes.GetAll().ToDictionary(x => x.TermTypeId);
            }
            return this.allGlossaryEntryTypes;
        }
        public async Task<Dictionary<int, GlossaryTermTypes>> GetTermTypesObjectsAsync()
        {
            // The unit of work is created even when the cache is already filled. In that case ??=
            // skips the query, and the using block then disposes the unused unit of work.
            using (var unitOfWork = StaticData.ConcurrentUnitOfWorkFactory.Create())
            {
                // ??= evaluates the awaited query only while the field is null, then stores and
                // returns the result.
                return this.allGlossaryEntryTypes ??= (await unitOfWork.Value.GlossaryTermTypes.GetAllAsync()).ToDictionary(x => x.TermTypeId);
            }
        }

        public Dictionary<int, HashSet<LinkedObject>> GetLinkedObjects(SharedObjectTypeEnum.ObjectType objectType)
        {
            // Only the area and domain link types are cached. Any other value throws.
            switch (objectType)
            {
                case SharedObjectTypeEnum.ObjectType.DomainToSoftwareListLink:
                    // AutoMapper turns each DomainLinks entity into a LinkedObject, and the
                    // results are grouped by ParentId. For example, three links with ParentId 5
                    // become key 5 mapped to a set built by ToHashSet using LinkedObject's
                    // equality.
                    return allMenuDomainLinks ??= mapper.Map<IEnumerable<LinkedObject>>(StaticData.UnitOfWork.DomainLinks.GetAll()).GroupBy(x => x.ParentId).ToDictionary(y => y.Key, y => y.ToHashSet());
                case SharedObjectTypeEnum.ObjectType.AreaToSoftwareListLink:
                    return allMenuAreaLinks ??= mapper.Map<IEnumerable<LinkedObject>>(StaticData.UnitOfWork.AreaLinks.GetAll()).GroupBy(x => x.ParentId).ToDictionary(y => y.Key, y => y.ToHashSet());
                default:
                    {
                        // nameof keeps the method name in the message in step with the code.
                        throw new System.NotSupportedException($"Type {objectType} is not declared in the '{nameof(GetLinkedObjects)}' method");
                    }
            }
        }
        public async Task<Dictionary<int, HashSet<LinkedObject>>> GetLinkedObjectsAsync(SharedObjectTypeEnum.ObjectType objectType)
        {
            switch (objectType)
            {
                case SharedObjectTypeEnum.ObjectType.DomainToSoftwareListLink:
                    return allMenuDomainLinks ??= await GetDomainLinkedObjectsAsync();
                case SharedObjectTypeEnum.ObjectType.AreaToSoftwareListLink:
                    return allMenuAreaLinks ??= await GetAreaLinkedObjectsAsync();
                default:
                    {
                        throw new System.NotSupportedException($"Type {objectType} is not declared in the '{nameof(GetLinkedObjects)}' method");
                    }
            }
        }

        /// <summary>
        /// Opens a separate unit of work instead of the shared StaticData.UnitOfWork. The using
        /// block disposes it only after the awaited query and mapping are done.
        /// </summary>
        private async Task<Dictionary<int, HashSet<LinkedObject>>> GetAreaLinkedObjectsAsync()
        {
            using (var unitOfWork = StaticData.ConcurrentUnitOfWorkFactory.Create())
            {
                return mapper.Map<IEnumerable<LinkedObject>>(await unitOfWork.Value.AreaLinks.GetAllAsync()).GroupBy(x => x.ParentId).ToDictionary(y => y.Key, y => y.ToHashSet());
            }
        }
        /// <summary>
        /// Mirrors GetAreaLinkedObjectsAsync but reads DomainLinks, producing the dictionary that
        /// GetLinkedObjectsAsync stores in allMenuDomainLinks.
        /// </summary>
        private async Task<Dictionary<int, HashSet<LinkedObject>>> GetDomainLinkedObjectsAsync()
        {
            using (var unitOfWork = StaticData.ConcurrentUnitOfWorkFactory.Create())
            {
                return mapper.Map<IEnumerable<LinkedObject>>(await unitOfWork.Value.DomainLinks.GetAllAsync()).GroupBy(x => x.ParentId).ToDictionary(y => y.Key, y => y.ToHashSet());
            }
        }
    }
}
