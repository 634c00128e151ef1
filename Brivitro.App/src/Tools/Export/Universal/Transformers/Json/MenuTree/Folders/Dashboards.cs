/*
 * Folder subtype whose constructor just hands its parent to Folder.
 */
namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders
{
    internal class Dashboards : Folder
    {
        public Dashboards(IMenuTreeItem parent) : base(parent)
        {
        }
    }
}
