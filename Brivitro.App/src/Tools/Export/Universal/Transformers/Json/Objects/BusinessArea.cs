/*
 * Exports a menu-tree area as a business-area JSON object. The item goes straight to the Area base
 * constructor, and the class adds no members.
 */
using Brivitro.App.DataRepository.Naming;
using Brivitro.App.Helpers.Enums;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree;
using Brivitro.Shared.Enums;
using Newtonsoft.Json;
using System.Text.Json.Serialization;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects
{
    class BusinessArea : Area
    {
        public BusinessArea(MenuTree.Area menuTreeItem) : base(menuTreeItem)
        {}
    }
}
