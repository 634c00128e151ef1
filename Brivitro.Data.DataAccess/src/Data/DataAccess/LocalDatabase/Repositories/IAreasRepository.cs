/*
 * Repository contract for the Entity Framework Areas entity. It reads areas by title, id, domain
 * or parent area, and returns menu and description-free projections. It also lists existing title
 * numbers, and updates an area's domain, workflow status or whole record.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.Areas;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Desktop;
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivitro.Data.Base.Commands.Parameters.Types;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public interface IAreasRepository : IRepository<Areas>
    {
        Areas GetAreaByTitle(string title);
        /// <summary>
        /// areaId is nullable, so callers may pass null for it.
        /// </summary>
        List<string> GetTitleExistingNumbers(string title, int? areaId);
        bool Exists(int areaId);
        void DeleteAreas(IEnumerable<int> areaIds);
        List<AreaForMenuObject> GetAllAreasForMenu();
        Task<List<AreaForMenuObject>> GetAllAreasForMenuAsync();
        AreaForMenuObject GetAreaForMenu(int areaId);
        List<AreaObject> GetAreaObjectsByDomainId(int domainId);
        /// <summary>
        /// domainId is nullable and areasIds defaults to null, so both filters can be left out at
        /// the call site.
        /// </summary>
        List<AreaObject> GetAreaObjectsByDomainIdAndAreasIds(int? domainId, int[] areasIds = null);
        List<AreaObject> GetAreaObjectsByIDs(IEnumerable<int> areasIDs);
        List<AreaObject> GetAreaObjectsByParentAreaId(int parentAreaId, int[] areasIds = null);
        List<AreaObjectWithoutDescription> GetAreasWithoutDescriptionByObject(int objectId, string objectType);
        List<AreaForMenuObject> GetAreaForMenuByDomain(int domainId);
        List<string> GetTitleExistingNumbersForDuplicate(string title, int domainId);
        void UpdateAreasDomain(List<int> areasIDs, int targetDomainId);
        /// <summary>
        /// Overloaded with the next member: a List&lt;int&gt; argument picks this one, while a
        /// single int picks the domain-wide version.
        /// </summary>
        void UpdateAreasWorkflowStatus(List<int> areasIDs, int workflowStatus);
        void UpdateAreasWorkflowStatus(int domainId, int workflowStatus);
        void UpdateArea(Area area);
    }
}
