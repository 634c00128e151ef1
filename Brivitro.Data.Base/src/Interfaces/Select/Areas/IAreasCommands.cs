/*
 * Declares read queries over areas, which are grouped under domains. The interface extends
 * IContainersCommands, so implementations also provide the title-existence and numbering checks.
 * Some members accept a null domainId or areaId while others require one. Menu queries exist in
 * both synchronous and Task-returning form. Every member ends with an optional DbTransaction
 * defaulting to null.
 */
using Brivitro.Model.Data.Areas;
using Brivitro.Data.Base.Interfaces.Select.Containers;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Domain;

namespace Brivitro.Data.Base.Interfaces.Select.Areas
{
    public interface IAreasCommands : IContainersCommands
    {
        /// <summary>
        /// Both filters are nullable, so a caller can pass null for either one.
        /// </summary>
        List<AreaObject> GetAreas(int? domainId, int? areaId, DbTransaction transaction = null);
        List<AreaObject> GetSpecifiedAreas(int? domainId, int[] areasIds, DbTransaction transaction = null);
        /// <summary>
        /// This one requires a domainId, while GetAreasIdsByDomain below accepts null. Both return
        /// List&lt;int?&gt;, so callers must allow for null entries.
        /// </summary>
        List<int?> GetAreasIds(int domainId, DbTransaction transaction = null);
        List<AreaForMenuObject> GetAreasByDomainIdForMenu(int domainId, DbTransaction transaction = null);
        List<AreaForMenuObject> GetAreasForMenu(int? areaId, DbTransaction transaction = null);
        /// <summary>
        /// This is the Task-returning twin of GetAreasForMenu. The pair of link queries below
        /// follows the same pattern.
        /// </summary>
        Task<List<AreaForMenuObject>> GetAreasForMenuAsync(int? areaId, DbTransaction transaction = null);
        List<AreaObjectWithoutDescription> GetAllAreasWithoutDescription(DbTransaction transaction = null);
        List<int?> GetAreasIdsByDomain(int? domainId, DbTransaction transaction = null);
        List<ObjectIdWithType> GetObjectsByAreaForMenu(int areaId, DbTransaction transaction = null);
        List<LinkedObject> GetAllAreasLinksForMenu(int? areaId, DbTransaction transaction = null);
        Task<List<LinkedObject>> GetAllAreasLinksForMenuAsync(int? areaId, DbTransaction transaction = null);
        List<AreaDomainLinkObject> GetAllLinkedAreas(int objectId, string objectType, DbTransaction transaction = null);
        /// <summary>
        /// The CancellationToken is required and sits before the optional transaction.
        /// </summary>
        Task<List<ObjectWithLinkForDomainArea>> GetAreaLinksByIdAsync(int areaId, System.Threading.CancellationToken cancellationToken, DbTransaction transaction = null);
        List<AreaObject> GetAreasByParentAreaId(int parentAreaId, DbTransaction transaction = null);
        List<AreaObject> GetSpecifiedAreasByParentAreaId(int parentAreaId, int[] areasIds, DbTransaction transaction = null);
        List<AreaObjectWithoutDescription> GetAreasWithoutDescriptionByObject(int objectId, string objectType, DbTransaction transaction = null);
        List<int> GetObjectIDsByAreaAndObjectType(int areaId, string objectType, DbTransaction transaction = null);
        /// <summary>
        /// The title and domain lookup returns numbers as strings, which suits callers that build a
        /// numbered duplicate title.
        /// </summary>
        List<string> GetTitleExistingNumbersForDuplicate(string title, int domainId, DbTransaction transaction = null);
        List<LinkedObject> GetAllAreasLinksForDuplicate(List<int> areaIds, DbTransaction transaction = null);
        List<AreaObject> GetAreasByIDs(List<int> areasIDs, DbTransaction transaction = null);
        List<int> GetObjectIDsByAreaIDsAndObjectType(List<int> areaIDs, string objectType, DbTransaction transaction = null);
        List<string> GetExistingObjectTypesForAreas(List<int> areaIDs, DbTransaction transaction = null);
    }
}
