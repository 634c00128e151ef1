/*
 * Builds one lookup value from its row. Value and mapping are taken directly, while title and
 * description go through the repository's other-field settings. Custom fields load only when first
 * read.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.Model.Data.Lookups;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    internal class LookupValue : ILookupValue, ICustomFieldsContainer
    {
        private readonly DbRepository repository;
        public int Id { get; private set; }
        public int LookupId { get; private set; }
        public string Name { get; private set; }
        public string Title { get; private set; }
        public string Description { get; private set; }
        public string Value { get; private set; }
        public string MapTo { get; private set; }
        private readonly Lazy<IList<ICustomField>> customFields;
        public IList<ICustomField> CustomFields => customFields.Value;

        public LookupValue(DbRepository repository, LookupValueObject row)
        {
            this.repository = repository;
            Id = row.Id;
            Value = row.Value;
            Title = this.repository.OtherFields.GetTitle(row);
            Description = this.repository.OtherFields.GetDescription(row);
            MapTo = row.MapTo;
            // Only custom field definitions with LookupValueVisibility are included, each read
            // against this row.
            customFields = new Lazy<IList<ICustomField>>(() => this.repository.GetCustomFields().Where(x => x.LookupValueVisibility).Select(x => new CustomField(row, x)).ToList<ICustomField>());
        }
        /// <summary>
        /// Shallow copy, so the clone shares the same lazy custom field list.
        /// </summary>
        public object Clone() => MemberwiseClone();
    }
}
