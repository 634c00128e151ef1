/*
 * Declares the glossary term repository over GlossaryTerms. Its reads return TermObject or menu
 * models filtered by glossary, type, parent, domain or area. Its writes cover single and bulk
 * updates, type and title changes, moving, re-parenting and deletion. The domain and area queries
 * come in plain, documentation-filtered and nested-area forms, each keyed by a term type id. The
 * two queries for terms not linked to domains or not assigned to a custom field are asynchronous,
 * scoped to a list of database ids and cancellable.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Domain;
using Brivitro.Model.Data.Glossary;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public interface ITermRepository : IRepository<GlossaryTerms>
    {
        /// <summary>
        /// The column to change is passed by name as a string, and one string value is applied to
        /// every listed id.
        /// </summary>
        void BulkUpdateTerms(List<int> ids, string value, string fieldName);
        void BulkUpdateWorkflowStatusIdTerms(List<int> ids, int value);
        /// <summary>
        /// This takes field name and value pairs for a single term, so several fields can be set in
        /// one call.
        /// </summary>
        void BulkCopyTermsUpdateSingleTerm(int id, Dictionary<string, object> fieldNameWithValuePairs);
        List<TermObject> GetAllTerms();
        List<TermObject> GetAllTermsByType(int termTypeId);
        List<TermObject> GetAllTermsByTypeAndGlossary(int glossaryId, int termTypeId);
        List<Model.Data.Common.Objects.TermForMenuObject> GetAllTermsForMenu();
        Task<List<Model.Data.Common.Objects.TermForMenuObject>> GetAllTermsForMenuAsync();
        List<Model.Data.Common.Objects.TermForMenuObject> GetAllTermsForMenuByGlossaryId(int glossaryId);
        List<Model.Data.Glossary.TermDocObject> GetGlossaryEntriesDoc(int databaseId, IEnumerable<TermTypeObject> excludedTypes, bool withOther);
        List<TermObject> GetRootTerms(int databaseId);
        TermObject GetTerm(int termId);
        Model.Data.Common.Objects.TermForMenuObject GetTermForMenu(int termId);
        List<TermObject> GetChildTerms(int parentId);
        List<TermObject> GetTermsByIds(int[] termsIds);
        List<string> GetTermTitleExistingNumbers(string baseName);
        void UpdateTerm(TermObject termObject);
        void UpdateTermsType(IEnumerable<int> termsIds, int newTermType);
        void UpdateTermTitle(int termId, string newTitle);
        Task<List<ObjectWithLinkForDomainArea>> GetTermObjectsNotLinkedToDomainsAsync(string domainClass, List<int> databaseIds, CancellationToken cancellationToken);
        Task<List<ObjectNotAssignedToCF>> GetTermObjectsNotAssignedToCFAsync(string cfFieldName, List<int> databaseIds, CancellationToken cancellationToken);
        /// <summary>
        /// Deletion takes Term models rather than ids or GlossaryTerms entities.
        /// </summary>
        void Delete(Term[] terms);
        void MoveEntryToGlossary(int termId, int newGlossaryId);
        /// <summary>
        /// The parent id is nullable, so null can be passed as the new parent.
        /// </summary>
        void ChangeTermParent(int termId, int? parentId);
        List<TermObject> GetAllTermsByGlossary(int databaseId);
        List<TermObject> GetTermsByTypeForDomain(int domainId, int termTypeId);
        /// <summary>
        /// The Documentation variants add a documentation id to the domain or area id and the term
        /// type id.
        /// </summary>
        List<TermObject> GetTermsByTypeAndDocumentationForDomain(int domainId, int termTypeId, int documentationId);
        List<TermObject> GetTermsByTypeForDomainIncludeNestedAreas(int domainId, int termTypeId);
        List<TermObject> GetTermsByTypeAndDocumentationForDomainIncludeNestedAreas(int domainId, int termTypeId, int documentationId);
        List<TermObject> GetTermsByTypeForArea(int areaId, int termTypeId);
        List<TermObject> GetTermsByTypeAndDocumentationForArea(int areaId, int termTypeId, int documentationId);
        List<TermObject> GetTermsByTypeForAreaIncludeNestedAreas(int areaId, int termTypeId);
        List<TermObject> GetTermsByTypeAndDocumentationForAreaIncludeNestedAreas(int areaId, int termTypeId, int documentationId);
    }
}
