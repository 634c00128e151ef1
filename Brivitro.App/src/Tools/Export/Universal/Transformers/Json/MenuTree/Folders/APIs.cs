/*
 * Folder subtype whose constructor only forwards its parent to Folder.
 */
namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders
{
    internal class APIs : Folder
    {
        public APIs(IMenuTreeItem parent) : base(parent)
        {
        }
    }
}
