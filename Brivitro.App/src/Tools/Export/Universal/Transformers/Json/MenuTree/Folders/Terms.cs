/*
 * Folder subtype; it only forwards its parent to Folder.
 */
namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders
{
    internal class Terms : Folder
    {
        public Terms(IMenuTreeItem parent) : base(parent)
        {
        }
    }
}
