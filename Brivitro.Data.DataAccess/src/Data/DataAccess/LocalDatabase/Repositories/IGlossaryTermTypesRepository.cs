/*
 * Declares the repository for glossary term types, returning either raw GlossaryTermTypes entities
 * or TermTypeObject models.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.Glossary;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public interface IGlossaryTermTypesRepository : IRepository<GlossaryTermTypes>
    {
        IEnumerable<GlossaryTermTypes> GetAllWithEntries();
        List<TermTypeObject> GetTermTypes();
        /// <summary>
        /// The result is nullable, so callers must handle the case where no default id is returned.
        /// </summary>
        int? GetDefaultTermTypeId();
        void InsertDefaultTermType();
    }
}
