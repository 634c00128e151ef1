/*
 * Reads and seeds glossary term types through the repository's context. One call loads the types
 * with their terms, one projects them into TermTypeObject records, one picks a default id, and one
 * stages a default type that is saved only when the caller saves.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Data.DataAccess.LocalDatabase.Repositories;
using Brivitro.Model.Data.Glossary;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;



namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public sealed class GlossaryTermTypesRepository : Repository<GlossaryTermTypes>, IGlossaryTermTypesRepository
    {
        public GlossaryTermTypesRepository(RepositoryDbContext context) : base(context) { }

        /// <summary>
        /// Include loads each type's GlossaryTerms in the same query, and ToList runs it at once,
        /// so the caller gets fully loaded entities.
        /// </summary>
        public IEnumerable<GlossaryTermTypes> GetAllWithEntries()
        {
            return table
                .Include(termType => termType.GlossaryTerms)
                .ToList();
        }

        /// <summary>
        /// The projection runs in the query, so only the listed columns are read, and the
        /// TermTypeObject results are not tracked by the context.
        /// </summary>
        public List<TermTypeObject> GetTermTypes()
        {
            return table
                .Select(termType => new TermTypeObject
                {
                    Code = termType.Code,
                    CreatedBy = termType.CreatedBy,
                    CreationDate = termType.CreationDate,
                    IconId = termType.IconId.Value,
                    LastModificationDate = termType.LastModificationDate,
                    ListName = termType.ListName,
                    ModifiedBy = termType.ModifiedBy,
                    Sort = termType.Sort,
                    SourceId = termType.SourceId,
                    TermTypeId = termType.TermTypeId,
                    Title = termType.Title,
                })
                .ToList();
        }

        /// <summary>
        /// No order is given, so this takes whichever row the database returns first, and it yields
        /// null when there are no term types.
        /// </summary>
        public int? GetDefaultTermTypeId()
        {
            return this.context.GlossaryTermTypes.FirstOrDefault()?.TermTypeId;
        }

        /// <summary>
        /// The new row is only added to the context and reaches the database when the caller saves
        /// changes; the user name is read once for each audit field.
        /// </summary>
        public void InsertDefaultTermType()
        {
            var defaultType = new GlossaryTermTypes
            {
                Title = "Term",
                ListName = "Terms",
                IconId = 1,
                Code = "TERM",
                CreatedBy = Data.Base.Tools.LoginStrategy.GetUserName(),
                ModifiedBy = Data.Base.Tools.LoginStrategy.GetUserName(),
            };

            this.context.GlossaryTermTypes.Add(defaultType);
        }
    }
}
