/*
 * Serializes an SQL scripts folder through the base type-folder object, with the item list written
 * under "sql_scripts".
 */
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Base;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Folders
{
    class SqlScripts : TypeFolderBaseObject
    {
        [JsonProperty("sql_scripts")]
        public override IEnumerable<ItemsTableRow> Items => base.Items;
        public SqlScripts(MenuTree.Folders.SqlScripts menuTreeItem) : base(menuTreeItem)
        {
        }
    }
}
