/*
 * Turns a domains folder into a flat, name-sorted table of every domain anywhere beneath it. The
 * constructor walks the menu tree once through GetAllChildren. From that result it derives the
 * custom field names that carry a value, and one row per domain with that domain's custom fields
 * keyed by name.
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
    abstract class Domains : IObject
    {
        private readonly MenuTree.Folders.Domains menuTreeItem;
        public string ObjectId => menuTreeItem.ObjectId;

        [JsonProperty("custom_fields")]
        public IList<string> CustomFields { get; }
        [JsonProperty("domains")]
        public IEnumerable<ItemsTableRow> Items { get; }

        public Domains(MenuTree.Folders.Domains menuTreeItem)
        {
            this.menuTreeItem = menuTreeItem;
            // OrderBy is a stable sort, so domains that share a MenuName keep their tree order.
            var children = GetAllChildren<MenuTree.Domain>(this.menuTreeItem).OrderBy(x => x.MenuName);
            CustomFields = CustomField.GetUniqueNamesWithValue(children, x => x.model.CustomFields);
            // Select is deferred, so rows are rebuilt each time Items is enumerated. A domain with
            // two custom fields of the same name makes ToDictionary throw at that point.
            Items = children.Select(x => new ItemsTableRow()
            {
                Id = x.Id,
                Name = x.MenuName,
                Type = SharedDatabaseClassEnum.TypeToString(x.DatabaseClass),
                Subtype = x.MenuSubtype,
                IsUserDefined = x.IsUserDefined,
                CustomFields = x.model.CustomFields.ToDictionary(m => m.Name, m => new CustomField(m))
            });
        }

        /// <summary>
        /// Walks depth-first and adds each parent before its descendants. It keeps descending below
        /// a match, so nested domains are returned too: A containing B yields [A, B]. A null
        /// MenuChildren ends that branch.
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
