/*
 * Creates and removes links between domains and objects, which are identified by an object id and
 * an object type, through the DomainLinks repository of the shared unit of work. Each public
 * method changes links and then starts two permission cache recalculations: one for domains and
 * areas, one for databases. These run on a RecalculationPermissionsService built over the
 * concurrent unit-of-work factory, are passed CancellationToken.None, and are not awaited. The
 * insert, link and unlink paths call Save before starting recalculation. DuplicateDomainLinks and
 * ProcessSavingDataLinks leave persistence to the repository method they call.
 */
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Permissions;
using Brivitro.Data.Base.Tools;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Domain;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Brivitro.App.Domains
{
    /// <summary>
    /// Holds no state of its own beyond the injected unit of work and factory, so calls from
    /// different callers share that one unit of work.
    /// </summary>
    public class DomainLinkingService : IDomainLinkingService
    {
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Used only to build the RecalculationPermissionsService instances that refresh permission
        /// caches after link changes.
        /// </summary>
        private readonly IConcurrentUnitOfWorkFactory concurrentUnitOfWorkFactory;

        public DomainLinkingService(IUnitOfWork unitOfWork, IConcurrentUnitOfWorkFactory concurrentUnitOfWorkFactory)
        {
            this.unitOfWork = unitOfWork;
            this.concurrentUnitOfWorkFactory = concurrentUnitOfWorkFactory;
        }

        /// <summary>
        /// Applies inserts and deletes for a single object in one Save. For example, idsToInsert
        /// [3, 5] with object 12 of some type adds two rows, DomainId 3 and DomainId 5, both
        /// pointing at object 12. A null or empty list skips its step, but Save and both
        /// recalculations still run.
        /// </summary>
        public void UpdateDomainLinksForObject(IObjectIdAndType objectIdAndType, List<int> idsToInsert, List<int> idsToDelete)
        {
            if (!idsToInsert.IsNullOrEmpty())
            {
                // The Select is lazy, so the rows, and the two user-name lookups per row, are
                // produced only when InsertRange enumerates them.
                IEnumerable<DomainLinks> domainLinksToInsert = idsToInsert.Select(x => new DomainLinks
                {
                    DomainId = x,
                    ObjectId = objectIdAndType.ObjectId,
                    ObjectType = objectIdAndType.ObjectType,
                    CreatedBy = LoginStrategy.GetUserName(),
                    ModifiedBy = LoginStrategy.GetUserName()
                });

                unitOfWork.DomainLinks.InsertRange(domainLinksToInsert);
            }

            if (!idsToDelete.IsNullOrEmpty())
            {
                // Deletes by domain id, scoped to this one object's type and id, so other objects
                // linked to the same domains are untouched.
                unitOfWork.DomainLinks
                    .DeleteByDomainIdsAndObjectTypeAndObjectId(idsToDelete, objectIdAndType.ObjectType, objectIdAndType.ObjectId);
            }

            unitOfWork.Save();
            // Recalculation starts only after Save, so it follows the committed link changes.
            RecalculationPermissionsService recalculationPermissionsService =
                new RecalculationPermissionsService(concurrentUnitOfWorkFactory);
            recalculationPermissionsService.RecalculateCacheForDomainsAndAreasAsync(CancellationToken.None);
            recalculationPermissionsService.RecalculateCacheForDatabasesAsync(CancellationToken.None);
        }

        /// <summary>
        /// Takes the ids of the link rows themselves, not domain ids or object ids.
        /// </summary>
        public void UnlinkObjects(IEnumerable<int> domainLinkIds)
        {
            unitOfWork.DomainLinks.Delete(domainLinkIds);
            unitOfWork.Save();
            RecalculationPermissionsService recalculationPermissionsService = 
                new RecalculationPermissionsService(concurrentUnitOfWorkFactory);
            recalculationPermissionsService.RecalculateCacheForDomainsAndAreasAsync(CancellationToken.None);
            recalculationPermissionsService.RecalculateCacheForDatabasesAsync(CancellationToken.None);
        }

        /// <summary>
        /// Returns false without inserting, saving or recalculating when domainId is below 1 or the
        /// array is null or empty. Otherwise, for example, domainId 4 with two objects gives two
        /// inserts, one Save and true.
        /// </summary>
        public bool LinkObjects(int domainId, ObjectWithIdAndType[] objectsToLink)
        {
            if (domainId < 1 || objectsToLink.IsNullOrEmpty())
            {
                return false;
            }
            // The user name is read once and reused for CreatedBy and ModifiedBy on every row.
            string userName = LoginStrategy.GetUserName();
            for (int i = 0; i < objectsToLink.Length; i++)
            {
                DomainLinks domainLink = new DomainLinks
                {
                    DomainId = domainId,
                    ObjectId = objectsToLink[i].ObjectId,
                    ObjectType = objectsToLink[i].ObjectType,
                    CreatedBy = userName,
                    ModifiedBy = userName
                };
                unitOfWork.DomainLinks.Insert(domainLink);
            }
            unitOfWork.Save();
            RecalculationPermissionsService recalculationPermissionsService =
                new RecalculationPermissionsService(concurrentUnitOfWorkFactory);
            recalculationPermissionsService.RecalculateCacheForDomainsAndAreasAsync(CancellationToken.None);
            recalculationPermissionsService.RecalculateCacheForDatabasesAsync(CancellationToken.None);
            return true;
        }

        /// <summary>
        /// Does nothing when either id is null. No Save is called here, unlike the other mutating
        /// methods.
        /// </summary>
        public void DuplicateDomainLinks(int? copiedDomainId, int? newDomainId)
        {
            if (copiedDomainId == null || newDomainId == null)
            {
                return;
            }
            unitOfWork.DomainLinks.DuplicateDomainLinks((int)copiedDomainId, (int)newDomainId);
            RecalculationPermissionsService recalculationPermissionsService =
                new RecalculationPermissionsService(concurrentUnitOfWorkFactory);
            recalculationPermissionsService.RecalculateCacheForDomainsAndAreasAsync(CancellationToken.None);
            recalculationPermissionsService.RecalculateCacheForDatabasesAsync(CancellationToken.None);
        }

        /// <summary>
        /// Passes the whole list to the repository and then recalculates. There is no Save or
        /// empty-input check at this level.
        /// </summary>
        public void ProcessSavingDataLinks(int domainId,
            IEnumerable<ObjectWithLinkForDomainAreaExtended> objectsWithLink)
        {
            unitOfWork.DomainLinks.ProcessSavingDataLinks(domainId, objectsWithLink);
            RecalculationPermissionsService recalculationPermissionsService =
                new RecalculationPermissionsService(concurrentUnitOfWorkFactory);
            recalculationPermissionsService.RecalculateCacheForDomainsAndAreasAsync(CancellationToken.None);
            recalculationPermissionsService.RecalculateCacheForDatabasesAsync(CancellationToken.None);
        }
    }
}
