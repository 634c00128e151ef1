/*
 * Domains subtype that Repository builds for data-domain models, with Order 1.
 */
namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders
{
    internal class DataDomains : Domains
    {
        public DataDomains(IMenuTreeItem parent) : base(parent)
        {
        }
    }
}
