/*
 * Builds the JSON-serialized export view of an area from its menu tree item and that item's model.
 * The constructor fills the summary list and the filtered area links. It then loads linked objects
 * through the base class, which gets the menu tree item from GetIMenuTreeItemModel. The other
 * properties read the model each time they are accessed.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Naming;
using Brivitro.App.Helpers.Enums;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Base;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts;
using Brivitro.Shared.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects
{
    internal abstract class Area : ObjectWithLinkedObjects, IObject
    {
        internal MenuTree.Area menuTreeItem;
        internal IArea model;

        public string ObjectId { get { return menuTreeItem.ObjectId; } }

        /// <summary>
        /// Title and Name give the same string, built from the model without schema or title parts;
        /// only their JSON keys differ.
        /// </summary>
        [JsonProperty("title")]
        public string Title => NameBuilder
            .For(model)
            .Build();

        [JsonProperty("Name")]
        public string Name => NameBuilder
        .For(model)
        .Build();

        /// <summary>
        /// object_type and database_class both carry the same text of the model's database class.
        /// </summary>
        [JsonProperty("object_type")]
        public string ObjectType => SharedDatabaseClassEnum.TypeToString(model.DatabaseClass);

        [JsonProperty("database_class")]
        public string DatabaseClass => SharedDatabaseClassEnum.TypeToString(model.DatabaseClass);

        /// <summary>
        /// Reads the model through menuTreeItem; the constructor sets both references to the same
        /// object.
        /// </summary>
        public string DisplayType => SharedDatabaseClassEnum.TypeToStringForDisplay(menuTreeItem.model.DatabaseClass);

        [JsonProperty("description")]
        public string Description => model.Description;

        [JsonProperty("summary")]
        public IList<SummaryField> Summary { get; private set; }

        [JsonProperty("area_links")]
        public IEnumerable<AreaLink> AreaLinks { get; private set; }

        [JsonProperty("erd")]
        public string Erd => model.Erd;

        public Area(MenuTree.Area menuTreeItem)
        {
            this.menuTreeItem = menuTreeItem;
            this.model = menuTreeItem.model;
            SetSummaryTable();
            // Keeps only links that have an object type allowed as a domain or area link, ordered
            // by type and then name. The query is deferred, so it filters and sorts again on each
            // enumeration, and a null model or link list leaves AreaLinks null.
            this.AreaLinks = model?.AreaLinks?
                .Where(x => x.ObjectType != null && ((SharedObjectTypeEnum.ObjectType)x.ObjectType).GetExportSupport().CanBeExportedAsDomainOrAreaLink)
                .Select(x => new AreaLink(x))
                .OrderBy(x => x.Type)
                .ThenBy(x => x.Name);
            // Runs after menuTreeItem is set, which is the value GetIMenuTreeItemModel returns.
            LoadLinkedObjects();
        }

        /// <summary>
        /// Entries are Title when it is non-empty, then Type, then each custom field that has a
        /// value, in the model's order.
        /// </summary>
        private void SetSummaryTable()
        {
            Summary = [];

            if (!string.IsNullOrEmpty(model.Title))
            {
                Summary.Add(new SummaryField("Title", model.Title));
            }

            Summary.Add(new SummaryField("Type", DisplayType));

            var updatedCustomFields = model.CustomFields.Where(x => CustomField.HasValue(x));
            foreach (var field in updatedCustomFields)
            {
                SummaryFieldCustomFieldValue customFieldValue = new SummaryFieldCustomFieldValue(field);
                Summary.Add(new SummaryField(field.Name, customFieldValue));
            }
        }

        protected override IMenuTreeItem GetIMenuTreeItemModel()
        {
            return menuTreeItem;
        }
    }
}
