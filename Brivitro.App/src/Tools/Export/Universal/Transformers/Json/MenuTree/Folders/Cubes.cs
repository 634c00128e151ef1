/*
 * Folder subtype that adds nothing beyond forwarding its parent to Folder.
 */
namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders
{
    internal class Cubes : Folder
    {
        public Cubes(IMenuTreeItem parent) : base(parent)
        {
        }
    }
}
