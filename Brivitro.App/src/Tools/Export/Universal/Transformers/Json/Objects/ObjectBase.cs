/*
 * Base for exported database objects; builds the JSON-serialized view of an object from its menu
 * tree item's model. Simple properties read the model each time they are accessed, while the
 * constructor builds the summary list once. SetSummary fixes the order of summary entries.
 * Subclasses add their own entries through SetAdditionalSummaryFields, which runs between the
 * location and the custom fields.
 */
using Brivitro.Shared.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts;
using System.Linq;
using Brivitro.App.DataRepository.Naming;
using Brivitro.App.DataRepository.Models;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Base;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects
{
    internal abstract class ObjectBase : IObject
    {
        internal BaseMenuTreeItem menuTreeItem;
        internal IBaseObject model;

        public string ObjectId { get { return menuTreeItem.ObjectId; } }

        #region properties

        /// <summary>
        /// Unlike the plain Name entry in the summary, this name is built with schema and title
        /// parts.
        /// </summary>
        [JsonProperty("name")]
        public string Name => NameBuilder
            .For(model)
            .WithSchema()
            .WithTitle()
            .Build();

        [JsonProperty("subtype")]
        public string Subtype => SharedObjectSubtypeEnum.TypeToString(model.ObjectType, model.Subtype);

        [JsonProperty("is_user_defined")]
        public bool IsUserDefined => model.Source == UserTypeEnum.UserType.User;

        [JsonProperty("description")]
        public string Description => model.Description;

        [JsonProperty("summary")]
        public IList<SummaryField> Summary { get; protected set; }

        [JsonProperty("script")]
        public string Script => model.Script;

        /// <summary>
        /// Formatted to the minute on a 24-hour clock; null when the model has no import time.
        /// </summary>
        [JsonProperty("imported_at")]
        public string ImportedAt => model.ImportedAt?.ToString("yyyy-MM-dd HH:mm");

        #endregion

        public ObjectBase(BaseMenuTreeItem menuTreeItem)
        {
            this.menuTreeItem = menuTreeItem;
            this.model = menuTreeItem.model;
            // SetSummary calls the virtual SetAdditionalSummaryFields, so a subclass override runs
            // here, before the subclass constructor body has assigned its own fields.
            SetSummary();
        }

        protected void SetSummary()
        {
            // The first entry always links to the owning documentation, whose id gets a "d"
            // prefix, so documentation id 42 gives "d42".
            Summary =
            [
                new SummaryField("Documentation", new SummaryFieldLinkValue(id: "d" + model.Documentation.Id, name: NameBuilder.For(model.Documentation).Full().Build())),
            ];
            // Schema, Title and Location are added only when non-empty, but Name and Type are
            // always present.
            if (!string.IsNullOrEmpty(model.Schema))
            {
                Summary.Add(new SummaryField("Schema", model.Schema));
            }

            Summary.Add(new SummaryField("Name", model.Name));
            Summary.Add(new SummaryField("Type", SharedObjectSubtypeEnum.TypeToStringForSingle(model.ObjectType, model.Subtype)));

            if (!string.IsNullOrEmpty(model.Title))
            {
                Summary.Add(new SummaryField("Title", model.Title));
            }
            if (!string.IsNullOrEmpty(model.Location))
            {
                Summary.Add(new SummaryField("Location", model.Location));
            }
            SetAdditionalSummaryFields();
            // Only custom fields that have a value are listed, and they come after any subclass
            // fields.
            var updatedCustomFields = model.CustomFields.Where(x => CustomField.HasValue(x));
            foreach (var field in updatedCustomFields)
            {
                SummaryFieldCustomFieldValue customFieldValue = new SummaryFieldCustomFieldValue(field);
                Summary.Add(new SummaryField(field.Name, customFieldValue));
            }

            // Linked terms, domains and areas each add one entry only when their list is non-null
            // and has items. The Select is deferred, so new wrapper objects are created each time
            // the stored sequence is enumerated.
            var linkedTerms = model.LinkedTerms?.Select(x => new LinkedTerm(x));
            if (linkedTerms != null && linkedTerms.Count() > 0)
            {
                var linkedTermsValue = new SummaryFieldLinkedTermsValue(linkedTerms);
                Summary.Add(new SummaryField("Linked terms", linkedTermsValue));
            }

            var linkedDomains = model.LinkedDomains?.Select(x => new LinkedDomain(x));
            if (linkedDomains != null && linkedDomains.Count() > 0)
            {
                var linkedDomainsValue = new SummaryFieldLinkedDomainsValue(linkedDomains);
                Summary.Add(new SummaryField("Linked domains", linkedDomainsValue));
            }

            var linkedAreas = model.LinkedAreas?.Select(x => new LinkedArea(x));
            if (linkedAreas != null && linkedAreas.Count() > 0)
            {
                var linkedAreasValue = new SummaryFieldLinkedAreasValue(linkedAreas);
                Summary.Add(new SummaryField("Linked areas", linkedAreasValue));
            }
        }

        /// <summary>
        /// Hook for subclasses; it is empty by default, so objects that don't override it get no
        /// extra entries.
        /// </summary>
        protected virtual void SetAdditionalSummaryFields()
        {

        }
    }
}
