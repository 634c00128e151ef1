/*
 * Repository contract for the Entity Framework Domains entity, layering domain reads and updates
 * over IRepository<Domains>. Reads return menu objects, full DomainObject values or variants
 * without description, found by id, id list, type or linked object. Writes change one field, a
 * type or a workflow status across many ids, or update a single domain's title or whole record.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Model.Data.Domain;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    public interface IDomainRepository : IRepository<Domains>
    {
        /// <summary>
        /// The target column is passed as a string name, so a misspelled fieldName is not caught at
        /// compile time.
        /// </summary>
        void BulkCopyDomainUpdate(List<int> ids, string value, string fieldName);
        void BulkCopyDomainWorkflowStatusIdUpdate(List<int> ids, int value);
        /// <summary>
        /// Same signature as the inherited IRepository&lt;T&gt;.Delete(IEnumerable&lt;int&gt;);
        /// redeclaring it hides that member, and one public method in an implementing class
        /// satisfies both.
        /// </summary>
        void Delete(IEnumerable<int> domainsIds);
        List<DomainForMenuObject> GetAllDomainsForMenu();
        Task<List<DomainForMenuObject>> GetAllDomainsForMenuAsync();
        List<DomainObjectWithoutDescription> GetAllDomainsWithoutDescriptionByType(string type);
        List<DomainObject> GetDomainObjects();
        DomainObject GetDomainById(int domainId);
        DomainForMenuObject GetDomainForMenu(int domainId);
        List<DomainObject> GetDomainsObjectsByIDs(List<int> domainIDs);
        List<DomainObjectWithoutDescription> GetDomainsWithoutDescriptionByObject(int objectId, string objectType);
        List<string> GetTitleExistingNumbersForDuplicate(string title);
        List<string> GetTitleExistingNumbers(string title);
        void UpdateDomain(Brivitro.Data.Base.Commands.Parameters.Types.Domain domain, string userName);
        /// <summary>
        /// Takes an int array, while UpdateDomainsWorkflowStatus takes a List&lt;int&gt;, so
        /// callers convert to match.
        /// </summary>
        void UpdateDomainsType(int[] domainsIds, string newType);
        void UpdateDomainTitle(int domainId, string newTitle);
        void UpdateDomainsWorkflowStatus(List<int> domainsIds, int newWorkflowStatusId);
    }
}
