using System.Collections.Generic;
using System.Linq;
using Brivitro.App.Licences;
using Brivitro.DataProcessing.Synchronize.Classes;
using Brivitro.Model.Data.Classificator;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Tools.CustomFields
{
    /// <summary>
    /// Keeps the custom fields behind a classificator's field slots in step with the slots: finds
    /// the stored field of a slot, builds a new one for a slot that has none and copies a slot's
    /// title, class and definition onto its field.
    /// </summary>
    public class ClassificatorCustomFieldsService
    {
        private readonly CustomFieldsSupport customFieldsSupport;

        public ClassificatorCustomFieldsService(CustomFieldsSupport customFieldsSupport)
        {
            this.customFieldsSupport = customFieldsSupport;
        }

        /// <summary>
        /// The repository's custom fields as last loaded by <see cref="LoadAllCustomFields"/>;
        /// empty before that.
        /// </summary>
        public List<CustomFieldRow> AllCustomFields { get; private set; } = new List<CustomFieldRow>();

        /// <summary>
        /// Reads the custom fields again, up to the licence's limit.
        /// </summary>
        public void LoadAllCustomFields()
        {
            customFieldsSupport.LoadCustomFields(Licence.GetCustomFieldsLimit());
            AllCustomFields = customFieldsSupport.Fields?.Cast<CustomFieldRow>().ToList() ?? new List<CustomFieldRow>();
        }

        /// <summary>
        /// Builds (does not insert) the custom field for a slot: shown for columns only, open
        /// definition type with the slot's definition values and class. Its code is unique among
        /// the loaded fields and those already built in the same run (<paramref name="createdCustomFields"/>).
        /// </summary>
        public CustomFieldRow CreateCustomField(ClassificatorCustomField classificatorCustomField, IEnumerable<CustomFieldRow> createdCustomFields, string classificatorTitle)
        {
            IEnumerable<CustomFieldRow> existingFields = AllCustomFields.Concat(createdCustomFields ?? Enumerable.Empty<CustomFieldRow>());
            return new CustomFieldRow
            {
                Title = classificatorCustomField.Title,
                Code = StaticData.UnitOfWork.CustomField.GenerateCustomFieldCode(classificatorCustomField.Title, existingFields),
                Description = GetDescription(classificatorTitle),
                Type = CustomFieldTypeEnum.CustomFieldType.Definition,
                Definition = classificatorCustomField.Definition,
                CustomFieldClassId = classificatorCustomField.CustomFieldClassId,
                IsClassificatorField = true,
                IsOverridingNormalField = false,
                TableVisibility = false,
                ProcedureVisibility = false,
                ColumnVisibility = true,
                RelationVisibility = false,
                KeyVisibility = false,
                TriggerVisibility = false,
                ParameterVisibility = false,
                AreaVisibility = false,
                DocumentationVisibility = false,
                TermVisibility = false,
                LookupVisibility = false,
                LookupValueVisibility = false,
                ReportVisibility = false,
                DomainVisibility = false,
                ColumnLineageVisibility = false
            };
        }

        /// <summary>
        /// Copies the slot's title, class and definition values onto its stored field before the
        /// field is saved; the other settings of the field are kept.
        /// </summary>
        public void UpdateCustomField(CustomField customField, ClassificatorCustomField classificatorCustomField, string classificatorTitle)
        {
            customField.Title = classificatorCustomField.Title;
            customField.CustomFieldClassId = classificatorCustomField.CustomFieldClassId;
            customField.Definition = classificatorCustomField.Definition;
            customField.Description = GetDescription(classificatorTitle);
        }

        private static string GetDescription(string classificatorTitle)
        {
            return $"Field of the {classificatorTitle} classification.";
        }
    }
}
