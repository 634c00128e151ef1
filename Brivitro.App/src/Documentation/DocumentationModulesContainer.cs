using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Documentation
{
    /// <summary>
    /// The documentations offered for an export, with the user's selection.
    /// </summary>
    public class DocumentationModulesContainer
    {
        public List<DocumentationModules> Data { get; set; } = new List<DocumentationModules>();

        public IEnumerable<DocumentationModules> SelectedDocumentations => Data.Where(x => x.IsSelected);

        /// <summary>
        /// Whether the documentation with the given id is selected.
        /// </summary>
        public bool IsSelected(int documentationId)
        {
            return SelectedDocumentations.Any(x => x.Documentation?.IdValue == documentationId);
        }
    }
}
