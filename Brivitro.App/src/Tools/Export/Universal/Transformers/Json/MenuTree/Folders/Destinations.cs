/*
 * Folder subtype that only hands its parent on to Folder.
 */
namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders
{
    class Destinations : Folder
    {
        public Destinations(IMenuTreeItem parent) : base(parent)
        {
        }
    }
}
