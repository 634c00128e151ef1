/*
 * Contract for linking objects to domains: link and unlink by id, update one object's links from
 * insert and update id lists, copy links between domains, and save a batch of linked objects for a
 * domain.
 */
using System.Collections.Generic;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Domain;
using Brivitro.Model.Data.Interfaces;

namespace Brivitro.App.Domains
{
    public interface IDomainLinkingService
    {
        bool LinkObjects(int domainId, ObjectWithIdAndType[] objectsToLink);
        void UnlinkObjects(IEnumerable<int> domainLinkIds);
        void UpdateDomainLinksForObject(IObjectIdAndType objectIdAndType, List<int> idsToInsert, List<int> idsToUpdate);
        /// <summary>
        /// Both ids are nullable, so callers may pass a missing copied or new domain id.
        /// </summary>
        void DuplicateDomainLinks(int? copiedDomainId, int? newDomainId);
        void ProcessSavingDataLinks(int domainId, IEnumerable<ObjectWithLinkForDomainAreaExtended> objectsWithLink);
    }
}
