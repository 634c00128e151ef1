/*
 * Declares commands that link objects to a domain, save data links for a domain, unlink a single
 * object and insert domain links. Each command accepts an optional transaction.
 */
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Domain;
using Brivitro.Model.Data.Interfaces;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.Domains
{
    public interface IDomainsCommands
    {
        void LinkObjectsToDomain(int domainId, ObjectWithIdAndType[] objectsToLink, DbTransaction transaction = null);
        void ProcessSavingDataLinks(int domainId, IEnumerable<ObjectWithLinkForDomainAreaExtended> objectWithLinks, DbTransaction transaction = null);
        /// <summary>
        /// Unlike the other members, this returns a bool, and its id parameter is named areaId
        /// rather than domainId.
        /// </summary>
        bool UnlinkObjectFromDomain(int areaId, IObjectIdAndType objectData, DbTransaction transaction = null);
        void InsertDomainLinks(LinkedObject[] domainLinks, DbTransaction transaction = null);
    }
}
