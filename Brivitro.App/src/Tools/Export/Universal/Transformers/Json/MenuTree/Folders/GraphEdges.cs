/*
 * Folder subtype with only a constructor that forwards the parent.
 */
namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders
{
    internal class GraphEdges : Folder
    {
        public GraphEdges(IMenuTreeItem parent) : base(parent)
        {
        }
    }
}
