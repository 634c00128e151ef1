using Brivitro.App.Classes.Synchronize;

namespace Brivitro.App.Documentation
{
    /// <summary>
    /// One documentation offered for an export and whether the user selected it.
    /// </summary>
    public class DocumentationModules
    {
        public DocumentationModules(DatabaseRow documentation, bool isSelected)
        {
            Documentation = documentation;
            IsSelected = isSelected;
        }

        public DatabaseRow Documentation { get; set; }

        public bool IsSelected { get; set; }
    }
}
