/*
 * Turns a terms folder into a flat, name-sorted table of every term beneath it, found by one
 * recursive walk of the menu tree. It collects the custom field names that carry a value. It also
 * builds one row per term, with a fixed term type and IsUserDefined always false.
 */
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Base;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts;
using Brivitro.Shared.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Folders
{
    class Terms : IObject
    {
        private readonly MenuTree.Folders.Terms menuTreeItem;
        public string ObjectId => menuTreeItem.ObjectId;

        [JsonProperty("custom_fields")]
        public IList<string> CustomFields { get; }

        [JsonProperty("terms")]
        public IEnumerable<ItemsTableRow> Items { get; }

        public Terms(MenuTree.Folders.Terms menuTreeItem)
        {
            this.menuTreeItem = menuTreeItem;
            // The global:: path pins the item type to the MenuTree Term item. OrderBy is stable,
            // so terms with equal names keep their tree order.
            var children = GetAllChildren<global::Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Term>(this.menuTreeItem).OrderBy(x => x.MenuName);
            CustomFields = CustomField.GetUniqueNamesWithValue(children, x => x.model.CustomFields);
            // Type and IsUserDefined are fixed whatever the item holds. Rows are rebuilt on each
            // enumeration of Items.
            Items = children.Select(x => new ItemsTableRow()
            {
                Id = x.Id,
                Name = x.MenuName,
                Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Term),
                Subtype = x.MenuSubtype,
                IsUserDefined = false,
                CustomFields = x.model.CustomFields.ToDictionary(m => m.Name, m => new CustomField(m))
            });
        }
        /// <summary>
        /// Walks depth-first, parent before descendants. It reads MenuChildren on every visited
        /// item, leaves included, so each must be non-null or a NullReferenceException is thrown.
        /// </summary>
        private IEnumerable<T> GetAllChildren<T>(IMenuTreeItem menuItem) where T : IMenuTreeItem
        {
            List<T> result = new List<T>();
            foreach (var child in menuItem.MenuChildren)
            {
                if (typeof(T).IsAssignableFrom(child.GetType()))
                {
                    result.Add((T)child);
                }
                result.AddRange(GetAllChildren<T>(child));
            }

            return result;
        }
    }
}
