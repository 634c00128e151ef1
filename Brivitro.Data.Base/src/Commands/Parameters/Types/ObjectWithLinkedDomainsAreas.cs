/*
 * Base for objects whose links to domains and areas can be edited. UpdatedLinkedDomainsAndAreas
 * holds the edited links, and the derived properties split them by object type and by whether each
 * one is being added or removed.
 */
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    public class ObjectWithLinkedDomainsAreas : BaseWithCustomFields
    {
        public int Id { get; set; }
        public string ObjectType { get; set; }
        public IEnumerable<IDomainsAreasLinkSelectable> UpdatedLinkedDomainsAndAreas { get; set; }
        /// <summary>
        /// Each derived property is a deferred LINQ query over the current list, so it runs again
        /// on every enumeration and is null rather than empty when the list is null.
        /// </summary>
        public IEnumerable<IDomainsAreasLinkSelectable> UpdatedDomains { get { return UpdatedLinkedDomainsAndAreas?.Where(x => x.ObjectType == SharedObjectTypeEnum.ObjectType.Domain); } }
        public IEnumerable<IDomainsAreasLinkSelectable> UpdatedAreas { get { return UpdatedLinkedDomainsAndAreas?.Where(x => x.ObjectType == SharedObjectTypeEnum.ObjectType.Area); } }
        /// <summary>
        /// Removed and added ids come only from items already filtered as domains or as areas, so
        /// links of any other type never appear in these lists.
        /// </summary>
        public IEnumerable<Int32> RemovedDomainsIds { get { return UpdatedDomains?.Where(x => x.IsForRemoving).Select(x => x.Id); } }
        public IEnumerable<Int32> RemovedAreasIds { get { return UpdatedAreas?.Where(x => x.IsForRemoving).Select(x => x.Id); } }
        public IEnumerable<Int32> AddedDomainsIds { get { return UpdatedDomains?.Where(x => x.IsForAdding).Select(x => x.Id); } }
        public IEnumerable<Int32> AddedAreasIds { get { return UpdatedAreas?.Where(x => x.IsForAdding).Select(x => x.Id); } }
        public int? WorkflowStatusId { get; set; }
    }
}
