/*
 * Maps one trigger row to an export model. It carries the timing and event flags, and the
 * description as chosen by the repository's other-field settings. The script is included unless it
 * is excluded. Custom fields are built lazily from the definitions visible for triggers.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.Model.Data.Tables.Triggers;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    /// <summary>
    /// A trigger of a table-like object: when it fires and its script.
    /// </summary>
    internal class Trigger : ITrigger, ICustomFieldsContainer
    {
        private readonly Lazy<IList<ICustomField>> customFields;

        public int Id { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }
        public bool Before { get; private set; }
        public bool After { get; private set; }
        public bool InsteadOf { get; private set; }
        public bool OnInsert { get; private set; }
        public bool OnUpdate { get; private set; }
        public bool OnDelete { get; private set; }

        /// <summary>
        /// Null when trigger scripts are excluded.
        /// </summary>
        public string Script { get; private set; }

        public IList<ICustomField> CustomFields => customFields.Value;

        public Trigger(DbRepository repository, TriggerObject row)
        {
            Id = row.TriggerId;
            Name = row.Name;
            Description = repository.OtherFields.GetDescription(row);
            // A missing flag counts as false, so a row with Isbefore null and Isafter true reports
            // After only.
            Before = row.Isbefore ?? false;
            After = row.Isafter ?? false;
            InsteadOf = row.Isinsteadof ?? false;
            OnInsert = row.Isinsert ?? false;
            OnUpdate = row.Isupdate ?? false;
            OnDelete = row.Isdelete ?? false;
            // Exclusion is checked for the Sql part of Trigger objects. A kept script has its
            // surrounding whitespace trimmed, and a null definition stays null.
            Script = repository.Excluded.IsExcluded(SharedObjectTypeEnum.ObjectType.Trigger, SharedObjectTypeEnum.ObjectType.Sql) ? null : row.Definition?.Trim();
            // Definitions visible for triggers are paired with this row's values on first access.
            customFields = new Lazy<IList<ICustomField>>(() => repository.GetCustomFields()
                .Where(x => x.TriggerVisibility)
                .Select(x => new CustomField(row, x))
                .ToList<ICustomField>());
        }

        /// <summary>
        /// Shallow copy that shares the lazy custom fields with the original.
        /// </summary>
        public object Clone() => MemberwiseClone();
    }
}
