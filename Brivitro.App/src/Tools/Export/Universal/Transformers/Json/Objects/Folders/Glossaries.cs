/*
 * Turns a glossaries folder into a flat, name-sorted table of every glossary beneath it, found by
 * one recursive walk of the menu tree. From those glossaries it collects the custom field names
 * that carry a value. It also builds one row per glossary, whose type is always the glossary type
 * name.
 */
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Base;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts;
using Brivitro.Shared.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Folders
{
    class Glossaries : IObject
    {
        private readonly MenuTree.Folders.Glossaries menuTreeItem;
        public string ObjectId => menuTreeItem.ObjectId;

        [JsonProperty("custom_fields")]
        public IList<string> CustomFields { get; }

        [JsonProperty("glossaries")]
        public IEnumerable<ItemsTableRow> Items { get; }

        public Glossaries(MenuTree.Folders.Glossaries menuTreeItem)
        {
            this.menuTreeItem = menuTreeItem;
            // OrderBy is a stable sort, so glossaries with equal MenuName keep their tree order.
            var children = GetAllChildren<MenuTree.Glossary>(this.menuTreeItem).OrderBy(x => x.MenuName);
            CustomFields = CustomField.GetUniqueNamesWithValue(children, x => x.model.CustomFields);
            // Type is the fixed glossary type name, not a value read from the item. Rows are
            // rebuilt on each enumeration of Items. Duplicate custom field names on one glossary
            // make ToDictionary throw.
            Items = children.Select(x => new ItemsTableRow()
            {
                Id = x.Id,
                Name = x.MenuName,
                Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Glossary),
                Subtype = x.MenuSubtype,
                IsUserDefined = x.IsUserDefined,
                CustomFields = x.model.CustomFields.ToDictionary(m => m.Name, m => new CustomField(m))
            });
        }

        /// <summary>
        /// Walks depth-first, parent before descendants, and keeps recursing under matches, so
        /// nested glossaries are included. A null MenuChildren ends that branch.
        /// </summary>
        private IEnumerable<T> GetAllChildren<T>(IMenuTreeItem menuItem) where T : IMenuTreeItem
        {
            List<T> result = new List<T>();
            if (menuItem.MenuChildren != null)
            {
                foreach (var child in menuItem.MenuChildren)
                {
                    if (typeof(T).IsAssignableFrom(child.GetType()))
                    {
                        result.Add((T)child);
                    }
                    result.AddRange(GetAllChildren<T>(child));
                }
            }

            return result;
        }
    }
}
