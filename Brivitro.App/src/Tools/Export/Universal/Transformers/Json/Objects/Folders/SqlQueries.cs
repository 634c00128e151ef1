/*
 * Serializes an SQL queries folder through the base type-folder object, with the item list written
 * under "sql_queries".
 */
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Base;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Folders
{
    class SqlQueries : TypeFolderBaseObject
    {
        [JsonProperty("sql_queries")]
        public override IEnumerable<ItemsTableRow> Items => base.Items;
        public SqlQueries(MenuTree.Folders.SqlQueries menuTreeItem) : base(menuTreeItem)
        {
        }
    }
}
