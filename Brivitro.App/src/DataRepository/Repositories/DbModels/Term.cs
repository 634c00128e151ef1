/*
 * Turns a glossary term row into an export model. Values are copied at construction, with title
 * and description kept only when they are selected in the repository's other fields. The row's
 * positional and named custom field values are gathered once into a CustomFieldsData. The matching
 * field definitions, child terms, and linked domains and areas are read through the repository
 * only on first access. Child terms are Term objects themselves, so a term tree is loaded level by
 * level as it is walked.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.Glossary;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    /// <summary>
    /// A term of a glossary with the terms below it; custom fields, child terms and links load on
    /// first access.
    /// </summary>
    internal class Term : ITerm, ICustomFieldsContainer, IHasLinkedDomains, IHasLinkedAreas
    {
        private readonly Lazy<IList<ICustomField>> customFields;
        private readonly Lazy<IList<ITerm>> terms;
        private readonly Lazy<IList<IDomain>> linkedDomains;
        private readonly Lazy<IList<IArea>> linkedAreas;

        public int Id { get; private set; }
        public int DocumentationId { get; private set; }
        public string Title { get; private set; }
        public string Description { get; private set; }
        public string Type { get; private set; }
        public IList<ICustomField> CustomFields => customFields.Value;
        public IList<ITerm> Terms => terms.Value;
        public IList<IDomain> LinkedDomains => linkedDomains.Value;
        public IList<IArea> LinkedAreas => linkedAreas.Value;

        public Term(DbRepository repository, TermObject row)
        {
            // TermId is used when present, otherwise Id; a missing documentation id becomes 0.
            Id = row.TermId ?? row.Id;
            DocumentationId = row.DatabaseId ?? 0;
            Title = repository.OtherFields.IsSelected(Tools.Export.OtherFieldEnum.OtherField.Title) ? row.Title : null;
            Description = repository.OtherFields.IsSelected(Tools.Export.OtherFieldEnum.OtherField.Description) ? row.Description : null;
            Type = row.TypeTitle;
            // The values are gathered eagerly here, and the lazy list below pairs them with the
            // definitions visible for terms.
            CustomFieldsData customFieldsData = GetCustomFieldsData(row);
            customFields = new Lazy<IList<ICustomField>>(() => repository.GetCustomFields()
                .Where(x => x.TermVisibility)
                .Select(x => new CustomField(customFieldsData, x))
                .ToList<ICustomField>());
            // Each of these three queries runs at most once, on first access, keyed by this term's
            // id and the Term object type.
            terms = new Lazy<IList<ITerm>>(() => repository.GetChildTerms(Id));
            linkedDomains = new Lazy<IList<IDomain>>(() => repository.GetObjectLinkedDomains(Id, SharedObjectTypeEnum.ObjectType.Term));
            linkedAreas = new Lazy<IList<IArea>>(() => repository.GetObjectLinkedAreas(Id, SharedObjectTypeEnum.ObjectType.Term));
        }

        /// <summary>
        /// The term's custom field values by position: from its fields (field1 is the first) and
        /// its custom fields by name.
        /// </summary>
        private static CustomFieldsData GetCustomFieldsData(TermObject row)
        {
            // Starts empty, so a row with neither fields nor named custom fields yields a
            // CustomFieldsData holding only its defaults.
            CustomFieldsData data = new CustomFieldsData();
            if (row.Fields != null)
            {
                // Array index i maps to ordinal position i + 1, so Fields[0] fills field 1; null
                // entries leave their position unset.
                for (int i = 0; i < row.Fields.Length; i++)
                {
                    if (row.Fields[i] != null)
                    {
                        data.SetFieldByOrdinalPosition(i + 1, row.Fields[i]);
                    }
                }
            }
            if (row.CustomFields != null)
            {
                // Named values replace the collection as a whole; when the row has none, the new
                // object's default stays.
                data.CustomFields = row.CustomFields;
            }
            return data;
        }

        /// <summary>
        /// Shallow copy; the clone shares all four lazy lists with the original.
        /// </summary>
        public object Clone() => MemberwiseClone();
    }
}
