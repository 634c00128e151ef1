/*
 * Abstract base for exported domains. The constructor stores the menu-tree item and its repository
 * model, then builds the summary rows and the filtered domain links, and loads linked objects
 * last. Title and Name are both built by NameBuilder from the model, so they are equal. ObjectType
 * and DatabaseClass give the same string.
 */
using Brivitro.App.DataRepository.Naming;
using Brivitro.App.Helpers.Enums;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts;
using Brivitro.Shared.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using ICustomField = Brivitro.App.DataRepository.Models.ICustomField;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects
{
    abstract class Domain : ObjectWithLinkedObjects, IObject
    {
        internal MenuTree.Domain menuTreeItem;
        internal DataRepository.Models.IDomain model;
        public string ObjectId => menuTreeItem.ObjectId;
        [JsonProperty("title")]
        public string Title => NameBuilder.For(model).Build();
        [JsonProperty("Name")]
        public string Name => NameBuilder.For(model).Build();
        [JsonProperty("object_type")]
        public string ObjectType => SharedDatabaseClassEnum.TypeToString(model.DatabaseClass);
        [JsonProperty("database_class")]
        public string DatabaseClass => SharedDatabaseClassEnum.TypeToString(model.DatabaseClass);
        /// <summary>
        /// Reads the class through menuTreeItem.model, which is the same object the constructor
        /// stores in model.
        /// </summary>
        public string DisplayType => SharedDatabaseClassEnum.TypeToStringForDisplay(menuTreeItem.model.DatabaseClass);
        [JsonProperty("description")]
        public string Description => model.Description;
        [JsonProperty("summary")]
        public IList<SummaryField> Summary { get; private set; }
        [JsonProperty("domain_links")]
        public IEnumerable<DomainLink> DomainLinks { get; private set; }
        public Domain(MenuTree.Domain menuTreeItem)
        {
            this.menuTreeItem = menuTreeItem;
            this.model = menuTreeItem.model;
            SetSummaryTable();
            // Keeps only links that have an ObjectType and whose export support allows domain or
            // area links, sorted by Type and then Name. It is null when the model or its link list
            // is null.
            DomainLinks = model?.DomainLinks?.Where(x => x.ObjectType != null && ObjectTypeHelper.GetExportSupport(x.ObjectType.Value).CanBeExportedAsDomainOrAreaLink).Select(x => new DomainLink(x)).OrderBy(x => x.Type).ThenBy(x => x.Name);
            // Runs after menuTreeItem and model are assigned. Before that, GetIMenuTreeItemModel
            // would return null.
            LoadLinkedObjects();
        }

        /// <summary>
        /// Rows come in a fixed order: Title only if it is non-empty, then Type always, then each
        /// custom field that has a value, in model order. For example, a blank title and one filled
        /// field out of two give a Type row and that field's row.
        /// </summary>
        private void SetSummaryTable()
        {
            Summary = new List<SummaryField>();
            if (!string.IsNullOrEmpty(model.Title))
            {
                Summary.Add(new SummaryField("Title", model.Title));
            }
            Summary.Add(new SummaryField("Type", DisplayType));
            foreach (var customField in model.CustomFields.Where(x => CustomField.HasValue(x)))
            {
                var value = new SummaryFieldCustomFieldValue(customField);
                Summary.Add(new SummaryField(customField.Name, value));
            }
        }

        /// <summary>
        /// Hands the base class the menu-tree item stored by this domain.
        /// </summary>
        protected override IMenuTreeItem GetIMenuTreeItemModel()
        {
            return menuTreeItem;
        }
    }
}
