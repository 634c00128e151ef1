/*
 * Declares the repository for relationships between glossary terms over GlossaryTermRelationships.
 * It covers reading a term's relationships and the relationship types, and saving relationships.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.Glossary;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public interface ITermRelationshipRepository : IRepository<GlossaryTermRelationships>
    {
        List<TermRelationshipObjectSimple> GetTermParentChildRelationships(int termId);
        List<TermRelationshipObjectExtended> GetTermRelationships(int termId);
        List<TermRelationshipTypeObject> GetTermRelationshipTypes();
        /// <summary>
        /// Both ids are nullable, so either filter may be left out.
        /// </summary>
        List<TermObjectWithRelationshipExtended> GetTermsAndTermRelationships(int? termId, int? termIdFilter);
        /// <summary>
        /// The two save overloads take different item models, and each reports its outcome as a
        /// bool.
        /// </summary>
        bool ProcessSavingTermsRelationships(IEnumerable<TermObjectWithRelationshipExtended> items);
        bool ProcessSavingTermsRelationships(IEnumerable<TermRelationshipObjectExtended> items);
    }
}
