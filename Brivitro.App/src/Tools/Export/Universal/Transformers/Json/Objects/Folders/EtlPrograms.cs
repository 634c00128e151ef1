/*
 * Serializes an ETL programs folder through the base type-folder object, with the item list
 * written under "etl_programs".
 */
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Base;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Folders
{
    class EtlPrograms : TypeFolderBaseObject
    {
        [JsonProperty("etl_programs")]
        public override IEnumerable<ItemsTableRow> Items => base.Items;
        public EtlPrograms(MenuTree.Folders.EtlPrograms menuTreeItem) : base(menuTreeItem)
        {
        }
    }
}
