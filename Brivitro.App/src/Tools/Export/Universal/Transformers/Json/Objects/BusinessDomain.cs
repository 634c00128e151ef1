/*
 * Exports a menu-tree domain as a business-domain JSON object. The Domain base constructor builds
 * its title, summary, domain links and linked objects.
 */
using Brivitro.App.DataRepository.Naming;
using Brivitro.App.Helpers.Enums;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts;
using Brivitro.Shared.Enums;
using Newtonsoft.Json;
using System.Text.Json.Serialization;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects
{
    class BusinessDomain : Domain
    {
        public BusinessDomain(MenuTree.Domain menuTreeItem) : base(menuTreeItem)
        {}
    }
}
