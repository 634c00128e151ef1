/*
 * Domains subtype that Repository builds for business-domain models, with Order 0.
 */
namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders
{
    internal class BusinessDomains : Domains
    {
        public BusinessDomains(IMenuTreeItem parent) : base(parent)
        {
        }
    }
}
