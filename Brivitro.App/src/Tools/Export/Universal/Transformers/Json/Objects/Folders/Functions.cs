/*
 * Serializes a functions folder as the base type-folder object, naming its item list "functions".
 */
using System.Collections.Generic;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Base;
using Newtonsoft.Json;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Folders
{
    class Functions : TypeFolderBaseObject
    {
        [JsonProperty("functions")]
        public override IEnumerable<ItemsTableRow> Items => base.Items;
        public Functions(MenuTree.Folders.Functions menuTreeItem) : base(menuTreeItem)
        {
        }
    }
}
