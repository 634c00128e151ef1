/*
 * Write operations for areas, extending the container commands. They update, delete and retitle
 * areas, move areas to another domain or parent, and manage area links and object-to-area links.
 * Every method takes an optional DbTransaction defaulting to null, so several calls can share one
 * transaction.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces.Manipulation.Containers;
using Brivitro.Model.Data.Areas;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Domain;
using Brivitro.Model.Data.Interfaces;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.Areas
{
    public interface IAreasCommands : IContainersCommands
    {
        void UpdateAreaWithCustomFields(Area area, DbTransaction transaction = null);
        void DeleteAreas(IEnumerable<int> ids, DbTransaction transaction = null);
        void UpdateAreasDomain(List<int> areasIds, int targetDomainId, DbTransaction transaction = null);
        void AddAreaLinks(DomainAreaLink[] items, DbTransaction transaction = null);
        void LinkObjectsToArea(int areaId, ObjectWithIdAndType[] objectsToLink, DbTransaction transaction = null);
        /// <summary>
        /// The single-object unlink returns a bool, while the array form UnlinkObjectsFromArea
        /// returns nothing; implementations define what the bool reports.
        /// </summary>
        bool UnlinkObjectFromArea(int areaId, IObjectIdAndType objectData, DbTransaction transaction = null);
        void UnlinkObjectsFromArea(int areaId, IObjectIdAndType[] objectsData, DbTransaction transaction = null);
        void ProcessSavingDataLinks(int areaId, IEnumerable<ObjectWithLinkForDomainAreaExtended> objectWithLinks, DbTransaction transaction = null);
        void DeleteAreaLinks(IEnumerable<int> areaLinkIDs, DbTransaction transaction = null);
        void UpdateAreaTitle(int areaId, string newTitle, DbTransaction transaction = null);
        /// <summary>
        /// parentAreaId is nullable, so the signature allows an area with no parent.
        /// </summary>
        void UpdateAreaParentArea(int areaId, int? parentAreaId, DbTransaction transaction = null);
        void InsertAreaLinks(LinkedObject[] duplicatedAreaLinks, DbTransaction transaction = null);
        int? InsertAreaObject(AreaObject areaObject, DbTransaction transaction = null);
    }
}
