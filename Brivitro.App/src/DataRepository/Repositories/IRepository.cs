using Brivitro.App.DataRepository.Models;
using System.Collections.Generic;

namespace Brivitro.App.DataRepository.Repositories
{
    /// <summary>
    /// Repository-level reads the export model of one repository starts from: all glossaries,
    /// documentations and domains, and partial documentations or glossaries that hold only the
    /// objects domain links refer to.
    /// </summary>
    public interface IRepository
    {
        IList<IGlossary> GetGlossaries();
        IList<IDocumentation> GetDocumentations();
        IList<IDomain> GetDomains();

        /// <summary>
        /// Documentation holding only the objects that the given links point to.
        /// </summary>
        IDocumentation GetPartialDocumentation(int documentationId, IList<IDataLink> links);

        /// <summary>
        /// Glossary holding only the terms with the given ids.
        /// </summary>
        IGlossary GetPartialGlossary(int glossaryId, int[] termsIds);
    }
}
