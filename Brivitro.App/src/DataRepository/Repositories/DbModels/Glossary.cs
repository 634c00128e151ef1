/*
 * Represents a glossary with its title and description. Custom fields, terms, and linked domains
 * and areas are deferred to DbRepository queries that run on first property access. The optional
 * term ids choose between loading the glossary's root terms and loading exactly the listed terms.
 * Clone returns a shallow copy that shares these lazy lists.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.Model.Data.Glossary;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    internal class Glossary : IGlossary, ICustomFieldsContainer, IHasLinkedDomains, IHasLinkedAreas
    {
        private readonly DbRepository repository;
        private readonly Lazy<IList<ICustomField>> customFields;
        private readonly Lazy<IList<ITerm>> terms;
        public int Id { get; private set; }
        public int DocumentationId { get; private set; }
        public string Title { get; private set; }
        public string Description { get; private set; }
        public IList<ICustomField> CustomFields => customFields.Value;
        public IList<ITerm> Terms => terms.Value;
        protected Lazy<IList<IDomain>> LinkedDomainsList { get; }
        public IList<IDomain> LinkedDomains => LinkedDomainsList.Value;
        protected Lazy<IList<IArea>> LinkedAreasList { get; }
        public IList<IArea> LinkedAreas => LinkedAreasList.Value;

        public Glossary(DbRepository repository, GlossaryObject row, int[] termsIds = null)
        {
            this.repository = repository;
            // Id is the row's documentation id, and the term, domain and area queries below are
            // keyed on it.
            Id = (int)row.DocumentationId;
            Title = row.Title;
            Description = this.repository.OtherFields.GetDescription(row);
            // Custom field definitions are filtered by DocumentationVisibility.
            customFields = new Lazy<IList<ICustomField>>(() => this.repository.GetCustomFields().Where(x => x.DocumentationVisibility).Select(x => new CustomField(row, x)).ToList<ICustomField>());
            // Null and empty arrays are treated alike and both fall back to the root terms. Any
            // ids given go unchanged to GetTermsByIds.
            if (termsIds == null || !termsIds.Any())
            {
                terms = new Lazy<IList<ITerm>>(() => this.repository.GetRootTerms(Id));
            }
            else
            {
                terms = new Lazy<IList<ITerm>>(() => this.repository.GetTermsByIds(termsIds));
            }
            // Both link lookups identify the glossary by Id together with the Glossary object
            // type.
            LinkedDomainsList = new Lazy<IList<IDomain>>(() => this.repository.GetObjectLinkedDomains(Id, SharedObjectTypeEnum.ObjectType.Glossary));
            LinkedAreasList = new Lazy<IList<IArea>>(() => this.repository.GetObjectLinkedAreas(Id, SharedObjectTypeEnum.ObjectType.Glossary));
        }
        public object Clone() => MemberwiseClone();
    }
}
