/*
 * Applies user edits to glossary mappings, which link terms to objects and their elements, through
 * the shared unit of work. Each ProcessSavingDataLinks overload takes items shown in a different
 * editor. It keeps only the modified items, sorts them by their flags into mappings to add, remove
 * or re-describe, and commits all of them with a single Save. InsertDataLink adds one mapping and
 * reports failure as false instead of throwing.
 */
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Tools.Exceptions;
using Brivitro.Data.Base.Tools;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Glossary;
using Brivitro.Model.Data.Glossary.Interfaces;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.Glossaries
{
    public class GlossaryMappingService: IGlossaryMappingService
    {
        private readonly IUnitOfWork unitOfWork;
        public GlossaryMappingService(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Changes the stored object type of the mappings of one object from objectType to
        /// newObjectType and saves right away.
        /// </summary>
        public void UpdateGlossaryMappingObjectType(int objectId, SharedObjectTypeEnum.ObjectType objectType, SharedObjectTypeEnum.ObjectType newObjectType)
        {
            unitOfWork.GlossaryMappings.UpdateGlossaryMappingObjectType(objectId, objectType, newObjectType);
            unitOfWork.Save();
        }

        /// <summary>
        /// An item that was linked and is now deselected loses its mapping, and an item newly
        /// selected gets a new one. Items that are selected and already added, or deselected and
        /// never added, are left alone.
        /// </summary>
        public void ProcessSavingDataLinks(IEnumerable<ObjectWithDataLinkExtended> items)
        {
            if (items.IsNullOrEmpty())
                return;

            // This query is lazy, so each ToArray below runs it again over the same items.
            IEnumerable<ObjectWithDataLinkExtended> updated = items.Where(item => item.IsModified);

            // Only items with a stored mapping id can be removed, and only items with a term id
            // can be added.
            int[] mappingIdsToRemove = updated
                                        .Where(item => item.IsCurrentlyAdded && !item.IsSelected && item.MappingId != null)
                                        .Select(item => item.MappingId.Value).ToArray();
            // CreatedBy and ModifiedBy are both set to the current login user.
            GlossaryMappings[] mappingsToAdd = updated
                                                .Where(item => item.IsSelected && !item.IsCurrentlyAdded && item.TermId != null)
                                                .Select(item => new GlossaryMappings
                                                {
                                                    TermId = item.TermId.Value,
                                                    ObjectType = item.ObjectType,
                                                    ObjectId = item.ObjectId,
                                                    ElementId = item.ElementId,
                                                    ElementType = item.ElementType,
                                                    CreatedBy = LoginStrategy.GetUserName(),
                                                    ModifiedBy = LoginStrategy.GetUserName()
                                                }).ToArray();

            // Adds and removals are staged first, and the single Save then writes them together.
            unitOfWork.GlossaryMappings.AddGlossaryMappings(mappingsToAdd);
            unitOfWork.GlossaryMappings.RemoveGlossaryMappings(mappingIdsToRemove);
            unitOfWork.Save();
        }

        /// <summary>
        /// Here the actions come from explicit flags on each item: IsForDeleting, IsUpdated and
        /// IsForAdding. Updated items only carry a new description for a mapping that already
        /// exists.
        /// </summary>
        public void ProcessSavingDataLinks(IEnumerable<DataLinkObjectExtended> items)
        {
            if (items.IsNullOrEmpty())
                return;

            IEnumerable<DataLinkObjectExtended> updated = items.Where(item => item.IsModified);

            int[] mappingIdsToRemove = updated
                                        .Where(item => item.IsForDeleting && item.MappingId != null)
                                        .Select(item => item.MappingId.Value).ToArray();
            // Maps mapping id to new description. If two updated items share a mapping id,
            // ToDictionary throws ArgumentException and nothing is saved.
            Dictionary<int, string> mappingsIdsWithUpdatedDescription = updated
                                        .Where(item => item.IsUpdated && item.MappingId != null)
                                        .Select(item => ((int)item.MappingId, item.Description))
                                        .ToDictionary(key => key.Item1, value => value.Item2);
            GlossaryMappings[] mappingsToAdd = updated
                                                .Where(item => item.IsForAdding && item.TermId != null)
                                                .Select(item => new GlossaryMappings
                                                {
                                                    TermId = item.TermId.Value,
                                                    ObjectType = item.ObjectType,
                                                    ObjectId = item.ObjectId,
                                                    ElementId = item.ElementId,
                                                    ElementType = item.ElementType,
                                                    CreatedBy = LoginStrategy.GetUserName(),
                                                    ModifiedBy = LoginStrategy.GetUserName()
                                                }).ToArray();

            unitOfWork.GlossaryMappings.AddGlossaryMappings(mappingsToAdd);
            unitOfWork.GlossaryMappings.UpdateGlossaryMappings(mappingsIdsWithUpdatedDescription);
            unitOfWork.GlossaryMappings.RemoveGlossaryMappings(mappingIdsToRemove);
            unitOfWork.Save();
        }

        /// <summary>
        /// Uses the same selected versus currently-added logic as the first overload. After saving,
        /// it also clears the mapping id on items whose mapping was removed, so they no longer
        /// point at deleted rows.
        /// </summary>
        public void ProcessSavingDataLinks(IEnumerable<TermObjectWithLinkExtended> items)
        {
            if (items.IsNullOrEmpty())
                return;

            var updatedItems = items.Where(x => x.IsModified);

            int[] mappingIdsToRemove = updatedItems
                .Where(item => item.IsCurrentlyAdded && !item.IsSelected && item.MappingId != null)
                .Select(item => item.MappingId.Value).ToArray();

            // Unlike the other overloads, this filter does not check TermId, and the selector
            // reads TermId.Value directly.
            GlossaryMappings[] mappingsToAdd = updatedItems
                .Where(item => item.IsSelected && !item.IsCurrentlyAdded)
                .Select(item => new GlossaryMappings
                {
                    TermId = item.TermId.Value,
                    ObjectType = item.ObjectType,
                    ObjectId = item.ObjectId,
                    ElementId = item.ElementId,
                    ElementType = item.ElementType,
                    CreatedBy = LoginStrategy.GetUserName(),
                    ModifiedBy = LoginStrategy.GetUserName()
                }).ToArray();

            unitOfWork.GlossaryMappings.AddGlossaryMappings(mappingsToAdd);
            unitOfWork.GlossaryMappings.RemoveGlossaryMappings(mappingIdsToRemove);
            unitOfWork.Save();

            // This runs the lazy query again after Save. The flags it tests have not changed, so
            // it picks exactly the items whose mappings were just removed.
            updatedItems.Where(item => item.IsCurrentlyAdded && !item.IsSelected && item.MappingId != null)
                .ForEach(item => item.MappingId = null);
        }

        /// <summary>
        /// Returns false for a null item or for any exception from the insert or the save.
        /// Otherwise it returns the repository's own result.
        /// </summary>
        public bool InsertDataLink(IGlossaryMappingInsertable item)
        {
            try
            {
                if (item == null)
                    return false;

                var inserted = unitOfWork.GlossaryMappings.InsertDataLink(item);
                unitOfWork.Save();
                return inserted;
            }
            catch
            {
                return false;
            }
        }
    }
}
