/*
 * Exports a menu-tree domain as a data domain, and the Domain base does all the work.
 */
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects
{
    class DataDomain : Domain
    {
        public DataDomain(MenuTree.Domain menuTreeItem) : base(menuTreeItem)
        { }
    }
}
