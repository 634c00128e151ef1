/*
 * Maintains the links between areas and objects through the unit of work. Batch linking, unlinking
 * and per-object link updates each write through the shared unit of work. The first two then start
 * rebuilds of the domain/area and database permission caches. The per-object update saves its
 * inserts and deletes together and starts no cache rebuild.
 */
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Permissions;
using Brivitro.Data.Base.Tools;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Brivitro.App.Areas.Services {
    public class AreaLinkingService : IAreaLinkingService {
        private readonly IUnitOfWork unitOfWork;
        private readonly IConcurrentUnitOfWorkFactory concurrentUnitOfWorkFactory;
        public AreaLinkingService(IUnitOfWork unitOfWork, IConcurrentUnitOfWorkFactory concurrentUnitOfWorkFactory) {
            this.unitOfWork = unitOfWork;
            this.concurrentUnitOfWorkFactory = concurrentUnitOfWorkFactory;
        }
        /// <summary>
        /// A null input returns false and an empty one returns true, with nothing saved. Otherwise
        /// each link that passes IsValidLink and is not already stored is inserted. A save happens
        /// only if at least one insert occurred, and the result reports whether any link was
        /// inserted. For example, two links where one has AreaId 0 insert only the other and return
        /// true.
        /// </summary>
        public bool LinkObjects(IEnumerable<AreaLinks> areaLinks) {
            if (areaLinks == null) {
                return false;
            }
            if (!areaLinks.Any()) {
                return true;
            }
            bool insertedAnyLink = false;
            foreach (var areaLink in areaLinks) {
                if (IsValidLink(areaLink) && !LinkAlreadyExist(areaLink)) {
                    unitOfWork.AreaLinks.Insert(areaLink);
                    insertedAnyLink = true;
                }
            }
            if (insertedAnyLink) {
                unitOfWork.Save();
            }
            // Both cache rebuilds start even when nothing was inserted, and neither is awaited.
            new RecalculationPermissionsService(concurrentUnitOfWorkFactory).RecalculateCacheForDomainsAndAreasAsync(CancellationToken.None);
            new RecalculationPermissionsService(concurrentUnitOfWorkFactory).RecalculateCacheForDatabasesAsync(CancellationToken.None);
            return insertedAnyLink;
        }

        /// <summary>
        /// Deletes by link id and saves before starting the same two cache rebuilds as LinkObjects.
        /// The input is not checked for null or emptiness.
        /// </summary>
        public void UnlinkObjects(IEnumerable<int> areaLinkIds) {
            unitOfWork.AreaLinks.Delete(areaLinkIds);
            unitOfWork.Save();
            new RecalculationPermissionsService(concurrentUnitOfWorkFactory).RecalculateCacheForDomainsAndAreasAsync(CancellationToken.None);
            new RecalculationPermissionsService(concurrentUnitOfWorkFactory).RecalculateCacheForDatabasesAsync(CancellationToken.None);
        }

        /// <summary>
        /// Builds one link for each area id to insert, stamped with the current login name as
        /// creator and modifier. It then removes links matched by area, object type and object id,
        /// and commits everything with a single save. Unlike LinkObjects, no duplicate or validity
        /// check is made here. The save runs even when both lists are empty.
        /// </summary>
        public void UpdateAreaLinksForObject(IObjectIdAndType objectIdAndType, List<int> idsToInsert, List<int> idsToDelete) {
            if (!idsToInsert.IsNullOrEmpty()) {
                foreach (var areaLink in idsToInsert.Select(x => new AreaLinks {
                    AreaId = x,
                    ObjectId = objectIdAndType.ObjectId,
                    ObjectType = objectIdAndType.ObjectType,
                    CreatedBy = LoginStrategy.GetUserName(),
                    ModifiedBy = LoginStrategy.GetUserName()
                })) {
                    unitOfWork.AreaLinks.Insert(areaLink);
                }
            }
            if (!idsToDelete.IsNullOrEmpty()) {
                foreach (var area in idsToDelete)
                {
                    unitOfWork.AreaLinks.DeleteByAreaIdAndObjectTypeAndObjectId(area, objectIdAndType.ObjectType, objectIdAndType.ObjectId);
                }
            }
            unitOfWork.Save();
        }

        /// <summary>
        /// Rejects null links and area ids below 1. For example, a default link with AreaId 0 is
        /// skipped.
        /// </summary>
        private bool IsValidLink(AreaLinks areaLink) {
            if (areaLink == null || areaLink.AreaId < 1) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A link counts as existing when a stored row matches all three of area id, object id and
        /// object type.
        /// </summary>
        private bool LinkAlreadyExist(AreaLinks areaLink) {
            if (unitOfWork.AreaLinks.Query().Where(areaLinkDb => areaLinkDb.AreaId == areaLink.AreaId
                && areaLinkDb.ObjectId == areaLink.ObjectId
                && areaLinkDb.ObjectType == areaLink.ObjectType).Any()) {
                return true;
            }
            return false;
        }
    }
}
