/*
 * Adds and removes links between objects and a Domain or Area container. It keeps three things in
 * step: the persisted link rows (through the linking services or the unit of work), the links held
 * in memory by the navigation data layer, and usage tracking. Each public method dispatches on the
 * parent object type; Domain and Area are the only supported values, and any other type raises
 * ArgumentException. Each method reads the container's current links from the navigation data
 * layer and passes them, together with the added or removed objects, to TrackLinkedObjects, which
 * chooses a tracking call from the container's database class. Deletions also notify the
 * navigation history controller on a background task that is never awaited.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Brivitro.App.Areas.Services;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Domains;
using Brivitro.App.Forms;
using Brivitro.App.MenuTree;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.NavigationControl;
using Brivitro.App.Tools.Exceptions;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Domain;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Brivitro.Tracking.Helpers.Tracking;

namespace Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures
{
    /// <summary>
    /// Holds no state beyond the injected collaborators, so every call works from whatever the data
    /// layer and the database hold at that moment.
    /// </summary>
    internal class LinkingManager : ILinkingManager
    {
        private readonly INavigationController navigationController;
        private readonly INavigationDataLayerController navigationDataLayerController;
        private readonly IUnlinkingConfirmationService unlinkingConfirmationService;
        private readonly INavigationHistoryController navigationHistoryController;
        private readonly IAreaLinkingService areaLinkingService;
        private readonly IDomainLinkingService domainLinkingService;
        /// <summary>
        /// Used directly by the single-link and grouped deletions, whereas linking and id-based
        /// unlinking go through the two linking services.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;

        public LinkingManager(INavigationController navigationController, 
            INavigationDataLayerController navigationDataLayerController, 
            IUnlinkingConfirmationService unlinkingConfirmationService,
            INavigationHistoryController navigationHistoryController,
            IAreaLinkingService areaLinkingService,
            IDomainLinkingService domainLinkingService,
            IUnitOfWork unitOfWork)
        {
            this.navigationController = navigationController;
            this.navigationDataLayerController = navigationDataLayerController;
            this.unlinkingConfirmationService = unlinkingConfirmationService;
            this.navigationHistoryController = navigationHistoryController;
            this.areaLinkingService = areaLinkingService;
            this.domainLinkingService = domainLinkingService;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Links every object in objects to container parentId with one service call and returns
        /// the service's answer. Only on success are the new links added to the data layer one at a
        /// time and tracked; on false nothing else changes. A null parentDatabaseClass means the
        /// change is not tracked.
        /// </summary>
        public bool LinkObjects(int parentId, SharedObjectTypeEnum.ObjectType parentObjectType, SharedDatabaseClassEnum.DatabaseClass? parentDatabaseClass, ObjectWithIdAndType[] objects)
        {
            // The snapshot is taken before linking so that tracking sees the set as it was before
            // the change.
            var initial = navigationDataLayerController.GetObjectsLinkedToLinkableContainer(parentObjectType, parentId).ToList();

            // An unsupported parent type throws here, after the snapshot has been read but before
            // anything is persisted.
            var result = parentObjectType switch
            {
                SharedObjectTypeEnum.ObjectType.Domain
                    => LinkToDomainDBInternal(parentId, objects),
                SharedObjectTypeEnum.ObjectType.Area
                    => LinkToAreaDBInternal(parentId, objects),
                _ => throw new ArgumentException($"The type '{parentObjectType}' is not supported for linking objects."),
            };

            if (result)
            {
                foreach (var objectToAdd in objects)
                {
                    // Object types in objects are already strings and are copied as they are; the
                    // parent type goes through TypeToString to match that form.
                    var link = new Model.Data.Common.Objects.LinkedObject
                    {
                        ParentId = parentId,
                        ParentObjectType = parentObjectType.TypeToString(),
                        LinkedObjectId = objectToAdd.ObjectId,
                        LinkedObjectType = objectToAdd.ObjectType
                    };

                    navigationDataLayerController.AddNewLink(link);
                }

                // The removed list is empty because this path only adds links.
                TrackLinkedObjects(parentDatabaseClass, initial, objects, []);
            }

            return result;
        }

        /// <summary>
        /// Single-object form of LinkObjects: the object is wrapped in a one-element array by
        /// YieldArray so it can reuse the same internal linking methods. The service's result is
        /// not returned, so callers cannot see whether linking succeeded.
        /// </summary>
        public void LinkObject(
            int parentId,
            SharedObjectTypeEnum.ObjectType parentObjectType,
            SharedDatabaseClassEnum.DatabaseClass? parentDatabaseClass,
            int objectId,
            SharedObjectTypeEnum.ObjectType objectType)
        {
            var initial = navigationDataLayerController.GetObjectsLinkedToLinkableContainer(parentObjectType, parentId).ToList();
            var objectsToAdd = new ObjectWithIdAndType(objectId, objectType.TypeToString()).YieldArray();

            bool result = parentObjectType switch
            {
                SharedObjectTypeEnum.ObjectType.Domain
                    => LinkToDomainDBInternal(parentId, objectsToAdd),
                SharedObjectTypeEnum.ObjectType.Area
                    => LinkToAreaDBInternal(parentId, objectsToAdd),
                _ => throw new ArgumentException($"The type '{parentObjectType}' is not supported for linking objects."),
            };

            if (result)
            {
                var link = new Model.Data.Common.Objects.LinkedObject
                {
                    ParentId = parentId,
                    ParentObjectType = parentObjectType.TypeToString(),
                    LinkedObjectId = objectId,
                    LinkedObjectType = objectType.TypeToString()
                };

                navigationDataLayerController.AddNewLink(link);

                TrackLinkedObjects(parentDatabaseClass, initial, objectsToAdd, []);
            }
        }

        /// <summary>
        /// Deletes link rows by their link ids, passed to the domain or area service according to
        /// parentObjectType. objectsToDelete is used only for tracking and the history notice, not
        /// to find the rows. If the service throws, the error is shown over ownerForm, false is
        /// returned, and no tracking, history or reload takes place.
        /// </summary>
        public bool DeleteLinks(int parentId, SharedObjectTypeEnum.ObjectType parentObjectType, IEnumerable<int> areaLinkIds, IEnumerable<ObjectWithIdAndType> objectsToDelete, Form ownerForm)
        {
            var result = parentObjectType switch
            {
                SharedObjectTypeEnum.ObjectType.Domain
                    => DeleteLinksFromDomainInternal(areaLinkIds, ownerForm),
                SharedObjectTypeEnum.ObjectType.Area
                    => DeleteLinksFromAreaInternal(areaLinkIds, ownerForm),
                _ => throw new ArgumentException($"{parentObjectType} is not a valid object type for this operation"),
            };

            if (result)
            {
                // This snapshot is read after the rows have been deleted but before
                // ReloadObjectLinks refreshes the data layer.
                var initial = navigationDataLayerController.GetObjectsLinkedToLinkableContainer(parentObjectType, parentId).ToList();
                // The caller does not supply the database class, so it is read from the
                // container's node in the navigation tree.
                TrackLinkedObjects(navigationController.FindContainerNode(parentId, parentObjectType).ToDBTreeNode().Class, initial, [], objectsToDelete.ToArray());

#pragma warning disable CS4014
                // Fire-and-forget: CS4014, the warning about an unawaited call, is disabled only
                // around this statement, and exceptions thrown inside the task never reach this
                // method's caller.
                Task.Run(() =>
                {
                    navigationHistoryController.LinksDeleted(objectsToDelete.Select(x => new LinkedObject(x.ObjectId, x.ObjectType, parentId, parentObjectType.TypeToString())));
                });
#pragma warning restore CS4014

                // The container's links are reloaded as a whole instead of being removed from the
                // data layer one at a time.
                navigationDataLayerController.ReloadObjectLinks(parentId, parentObjectType);
            }

            return result;
        }

        /// <summary>
        /// Deletes arbitrary links, possibly from several containers, one group per parent. result
        /// is combined with &amp;=, so a single failing group makes the overall result false, yet
        /// later groups are still processed. Exceptions from the unit of work are not caught here.
        /// An unsupported parent type throws after earlier groups have already been deleted.
        /// </summary>
        public bool DeleteLinks(IEnumerable<LinkedObject> linksToDelete, Form ownerForm)
        {
            var result = true;
            // Example: links (5, Domain, a), (5, Domain, b) and (9, Area, c) form two groups: (5,
            // Domain) with objects a and b, and (9, Area) with object c.
            foreach (var linkGroup in linksToDelete.GroupBy(x => (x.ParentId, x.ParentObjectTypeEnum)))
            {
                int domainId = linkGroup.Key.Item1;
                SharedObjectTypeEnum.ObjectType parentObjectType = linkGroup.Key.Item2;
                // Each link becomes an object id and type pair, keeping the linked object's type
                // string unchanged.
                var objectsToDelete = linkGroup.Select(x => new Model.Data.Common.Objects.ObjectWithIdAndType(x.LinkedObjectId, x.LinkedObjectType)).ToArray();
                var thisResult = parentObjectType switch
                {
                    SharedObjectTypeEnum.ObjectType.Domain
                        => DeleteLinksFromDomainInternal(domainId, objectsToDelete),
                    SharedObjectTypeEnum.ObjectType.Area
                        => DeleteLinksFromAreaInternal(domainId, objectsToDelete),
                    _ => throw new ArgumentException($"{parentObjectType} is not a valid object type for this operation"),
                };

                if (thisResult)
                {
                    var initial = navigationDataLayerController.GetObjectsLinkedToLinkableContainer(parentObjectType, domainId).ToList();
                    TrackLinkedObjects(navigationController.FindContainerNode(domainId, parentObjectType).ToDBTreeNode().Class, initial, [], objectsToDelete);

                    // The reload happens per group, so each affected container is refreshed in the
                    // data layer.
                    navigationDataLayerController.ReloadObjectLinks(domainId, parentObjectType);

#pragma warning disable CS4014
                    Task.Run(() =>
                    {
                        navigationHistoryController.LinksDeleted(linksToDelete);
                    });
#pragma warning restore CS4014
                }
                result &= thisResult;
            }

            return result;
        }

        /// <summary>
        /// Removes one link, by default after asking the user for confirmation. The container title
        /// and object name are used only for the confirmation text. History is notified only when
        /// the internal method reports success, so a declined confirmation or a failed delete sends
        /// no notice.
        /// </summary>
        public bool DeleteLink(int linkableContainerId, SharedObjectTypeEnum.ObjectType linkableContainerType, string linkableContainerTitle, string objectName, int objectId, SharedObjectTypeEnum.ObjectType objectType, bool requireConfirmation = true)
        {
            bool result = linkableContainerType switch
            {
                SharedObjectTypeEnum.ObjectType.Domain
                    => DeleteLinkFromDomainInternal(linkableContainerId, linkableContainerTitle, objectName, objectId, objectType, requireConfirmation),
                SharedObjectTypeEnum.ObjectType.Area
                    => DeleteLinkFromAreaInternal(linkableContainerId, linkableContainerTitle, objectName, objectId, objectType, requireConfirmation),
                _ => throw new ArgumentException($"Type {linkableContainerType.TypeToString()} is an invalid type for unlinking"),
            };

            if (result)
            {
#pragma warning disable CS4014
                Task.Run(() =>
                {
                    navigationHistoryController.LinksDeleted(new LinkedObject(objectId, objectType.TypeToString(), linkableContainerId, linkableContainerType.TypeToString()).YieldItem());
                });
#pragma warning restore CS4014
            }

            return result;
        }

        private bool DeleteLinkFromAreaInternal(int areaId, string areaTitle, string objectName, int objectId, SharedObjectTypeEnum.ObjectType objectType, bool requireConfirmation)
        {
            // The dialog is owned by BrivitroDesktop.MainForm. If the user declines, the method
            // returns false before anything is read or changed.
            if (requireConfirmation && !unlinkingConfirmationService.ConfirmUnlinking(objectName, objectType, areaTitle, SharedObjectTypeEnum.ObjectType.Area, BrivitroDesktop.MainForm))
            {
                return false;
            }

            // The snapshot is taken before the delete so tracking compares against the links as
            // they were before the change.
            var initial = navigationDataLayerController.GetObjectsLinkedToLinkableContainer(SharedObjectTypeEnum.ObjectType.Area, areaId).ToList();

            var link = new Model.Data.Common.Objects.LinkedObject(objectId, objectType.TypeToString(), areaId, SharedObjectTypeEnum.ObjectType.Area.TypeToString());

            // Any exception from the delete or the save is swallowed, no message is shown, and
            // false is returned, leaving the data layer and tracking untouched.
            try
            {
                unitOfWork.AreaLinks.DeleteByAreaIdAndObjectTypeAndObjectId(areaId, objectType.TypeToString(), objectId);
                unitOfWork.Save();
            }
            catch
            {
                return false;
            }

            // The in-memory link is removed only after the database delete has succeeded, and only
            // that one link is removed rather than the whole container being reloaded.
            navigationDataLayerController.DeleteLink(link);

            TrackLinkedObjects(
                navigationController.FindContainerNode(areaId, SharedObjectTypeEnum.ObjectType.Area).ToDBTreeNode().Class,
                initial,
                [],
                new ObjectWithIdAndType(objectId, objectType.TypeToString()).YieldArray());


            return true;
        }

        /// <summary>
        /// Same flow as the Area variant, but it uses the domain-link repository and asks for
        /// confirmation with the Domain type.
        /// </summary>
        private bool DeleteLinkFromDomainInternal(int domainId, string domainTitle, string objectName, int objectId, SharedObjectTypeEnum.ObjectType objectType, bool requireConfirmation)
        {
            if (requireConfirmation && !unlinkingConfirmationService.ConfirmUnlinking(objectName, objectType, domainTitle, SharedObjectTypeEnum.ObjectType.Domain, BrivitroDesktop.MainForm))
            {
                return false;
            }

            var initial = navigationDataLayerController.GetObjectsLinkedToLinkableContainer(SharedObjectTypeEnum.ObjectType.Domain, domainId).ToList();

            var link = new Model.Data.Common.Objects.LinkedObject(objectId, objectType.TypeToString(), domainId, SharedObjectTypeEnum.ObjectType.Domain.TypeToString());

            try
            {
                // The id is wrapped in a one-element array because this repository method takes a
                // collection of domain ids.
                unitOfWork.DomainLinks.DeleteByDomainIdsAndObjectTypeAndObjectId([domainId], objectType.TypeToString(), objectId);
            }
            catch
            {
                return false;
            }

            navigationDataLayerController.DeleteLink(link);

            var parentType = navigationController.FindContainerNode(domainId, SharedObjectTypeEnum.ObjectType.Domain).ToDBTreeNode().Class;


            TrackLinkedObjects(
                parentType,
                initial,
                [],
                new ObjectWithIdAndType(objectId, objectType.TypeToString()).YieldArray());


            return true;
        }

        /// <summary>
        /// Unlinks through the area service by link ids. Any exception is reported through
        /// GeneralExceptionHandling over parentForm and turned into false.
        /// </summary>
        private bool DeleteLinksFromAreaInternal(IEnumerable<int> areaLinkIds, Form parentForm)
        {
            try
            {
                areaLinkingService.UnlinkObjects(areaLinkIds);
                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while deleting objects from the Area:", parentForm);
                return false;
            }
        }

        /// <summary>
        /// Domain counterpart of the method above, with the same exception handling.
        /// </summary>
        private bool DeleteLinksFromDomainInternal(IEnumerable<int> domainLinkIds, Form parentForm)
        {
            try
            {
                domainLinkingService.UnlinkObjects(domainLinkIds);
                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while deleting objects from the Domain:", parentForm);
                return false;
            }
        }

        /// <summary>
        /// Issues one delete per object and commits them all with a single Save after the loop. It
        /// always returns true, so a failure can only appear as an exception, which DeleteLinks
        /// does not catch.
        /// </summary>
        private bool DeleteLinksFromAreaInternal(int parentId, ObjectWithIdAndType[] objects)
        {
            foreach (var objectToDelete in objects)
            {
                unitOfWork.AreaLinks.DeleteByAreaIdAndObjectTypeAndObjectId(parentId, objectToDelete.ObjectType, objectToDelete.ObjectId);
            }
            unitOfWork.Save();
            return true;
        }

        /// <summary>
        /// Issues one delete per object, each with parentId wrapped as a one-element domain id
        /// array, and always returns true.
        /// </summary>
        private bool DeleteLinksFromDomainInternal(int parentId, ObjectWithIdAndType[] objects)
        {
            foreach (var objectToDelete in objects)
            {
                unitOfWork.DomainLinks.DeleteByDomainIdsAndObjectTypeAndObjectId([parentId], objectToDelete.ObjectType, objectToDelete.ObjectId);
            }
            return true;
        }


        /// <summary>
        /// The service's return value becomes the linking result that LinkObjects and LinkObject
        /// test.
        /// </summary>
        private bool LinkToDomainDBInternal(int parentId, ObjectWithIdAndType[] objects)
        {
            return domainLinkingService.LinkObjects(parentId, objects);
        }

        private bool LinkToAreaDBInternal(int parentId, ObjectWithIdAndType[] objects)
        {
            // Builds one AreaLinks row per object, all with AreaId set to parentId. Select is
            // lazy, so the rows are created only when the service enumerates them.
            var domainLinks = objects.Select(o => new AreaLinks {AreaId = parentId, ObjectId = o.ObjectId, ObjectType = o.ObjectType});
            return areaLinkingService.LinkObjects(domainLinks);
        }

        /// <summary>
        /// Converts the snapshot, the additions and the removals to tracking records and passes all
        /// three to the helper that matches the container's database class. The same helper
        /// receives removals, through its third argument, as well as additions.
        /// </summary>
        private void TrackLinkedObjects(
            SharedDatabaseClassEnum.DatabaseClass? parentDatabaseClass,
            IEnumerable<LinkedObject> initial,
            ObjectWithIdAndType[] added,
            ObjectWithIdAndType[] removed)
        {
            // Only the object id and type are copied into each tracking record; no other fields
            // are set.
            var oldAreaLinks = initial.Select(o => new ObjectWithLinkForDomainAreaExtended { ObjectId = o.LinkedObjectId, ObjectType = o.LinkedObjectType }).ToArray();
            var newAreaLinks = added.Select(o => new ObjectWithLinkForDomainAreaExtended { ObjectId = o.ObjectId, ObjectType = o.ObjectType }).ToArray();
            var removedAreaLinks = removed.Select(o => new ObjectWithLinkForDomainAreaExtended { ObjectId = o.ObjectId, ObjectType = o.ObjectType }).ToArray();

            // A null class, or any class other than the four below, results in nothing being
            // tracked.
            if (parentDatabaseClass != null)
            {
                switch (parentDatabaseClass)
                {
                    case SharedDatabaseClassEnum.DatabaseClass.DataDomain:
                        DomainsAndAreasTrackingHelper.TrackAddingLinksInDataDomain(oldAreaLinks, newAreaLinks, removedAreaLinks);
                        break;
                    case SharedDatabaseClassEnum.DatabaseClass.BusinessDomain:
                        DomainsAndAreasTrackingHelper.TrackAddingLinksInBusinessDomain(oldAreaLinks, newAreaLinks, removedAreaLinks);
                        break;
                    case SharedDatabaseClassEnum.DatabaseClass.DataArea:
                        DomainsAndAreasTrackingHelper.TrackAddingLinksInDataArea(oldAreaLinks, newAreaLinks, removedAreaLinks);
                        break;
                    case SharedDatabaseClassEnum.DatabaseClass.BusinessArea:
                        DomainsAndAreasTrackingHelper.TrackAddingLinksInBusinessArea(oldAreaLinks, newAreaLinks, removedAreaLinks);
                        break;
                }
            }
        }
    }
}
