/*
 * Holds a documentation entry's id, display name and module list. The constructor starts the list
 * empty, so a new instance never has a null list.
 */
using System.Collections.Generic;

namespace Brivitro.App.Tools
{
    public class DocumentationModel
    {
        public int Id { get; set; }
        public string DisplayName { get; set; }
        public List<ModuleModel> Modules { get; set; }

        public DocumentationModel()
        {
            Modules = new List<ModuleModel>();
        }
    }
}
