/*
 * Wraps a linked-objects folder for JSON, exposing its ObjectId and an item list under
 * "linked_object_folders".
 */
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts;
using Brivitro.Shared.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Folders
{
    class LinkedObjects : IObject
    {
        private readonly MenuTree.Folders.LinkedObjects menuTreeItem;
        public string ObjectId => menuTreeItem.ObjectId;
        [JsonProperty("linked_object_folders")]
        public IEnumerable<ItemsTableRow> Items { get; set; }

        public LinkedObjects(MenuTree.Folders.LinkedObjects menuTreeItem)
        {
            // Items is left null here; it only gets a value if a caller assigns it through the
            // public setter.
            this.menuTreeItem = menuTreeItem;
        }
    }
}
