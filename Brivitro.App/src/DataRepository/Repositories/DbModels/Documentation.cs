/*
 * Wraps one documentation row as an export model. Identity and type are copied when it is built,
 * and the schema-display flag is resolved once at that point. Custom fields are built from the
 * repository's definitions only when they are first read.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.Model.Data.Documentations;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    /// <summary>
    /// A documentation (documented database) of the repository; its custom fields load on first
    /// access.
    /// </summary>
    internal class Documentation : IDocumentation, ICustomFieldsContainer
    {
        private readonly Lazy<IList<ICustomField>> customFields;

        public int Id { get; private set; }
        public string Name { get; private set; }
        public string Title { get; private set; }
        public SharedDatabaseTypeEnum.DatabaseType? Type { get; private set; }

        /// <summary>
        /// The documentation's own setting when it overrides the default, else the default.
        /// </summary>
        public bool ShowSchemaEffective { get; private set; }

        public IList<ICustomField> CustomFields => customFields.Value;

        public Documentation(DbRepository repository, DocumentationObject row)
        {
            Id = row.DatabaseId;
            Name = row.Name;
            Title = row.Title;
            Type = SharedDatabaseTypeEnum.StringToType(row.Type);
            // The override wins even when it is false, and with both values null the flag is
            // false; for example, override null and ShowSchema true gives true.
            ShowSchemaEffective = row.ShowSchemaOverride ?? row.ShowSchema ?? false;
            // Only definitions visible for documentations are kept, each paired with this row's
            // values; the list is built on first access and reused afterwards.
            customFields = new Lazy<IList<ICustomField>>(() => repository.GetCustomFields()
                .Where(x => x.DocumentationVisibility)
                .Select(x => new CustomField(row, x))
                .ToList<ICustomField>());
        }

        /// <summary>
        /// Shallow copy: the clone shares the same lazy custom fields list as the original.
        /// </summary>
        public object Clone() => MemberwiseClone();
    }
}
