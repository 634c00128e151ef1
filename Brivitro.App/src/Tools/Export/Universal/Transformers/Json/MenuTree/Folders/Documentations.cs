/*
 * Folder subtype that Repository builds under the data_sources menu type, with Order 3.
 */
namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders
{
    internal class Documentations : Folder
    {
        public Documentations(IMenuTreeItem parent) : base(parent)
        {
        }
    }
}
