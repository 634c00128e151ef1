/*
 * Read-only contract for a trigger change record, on top of ISCTChange. The trigger's timing,
 * event and disabled flags and its definition each have a Before counterpart, while Name and Type
 * have only current values.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces.Changes
{
    public interface ITriggersChanges : ISCTChange
    {
        int TriggerId { get; }
        int TableId { get; }
        string Name { get; }
        string Type { get; }
        /// <summary>
        /// Each Before flag is bool? and may hold no value, whereas each current flag is plain bool
        /// and is always true or false.
        /// </summary>
        bool? BeforeBefore { get; }
        bool Before { get; }
        bool? BeforeAfter { get; }
        bool After { get; }
        bool? BeforeInsteadOf { get; }
        bool InsteadOf { get; }
        bool? BeforeOnInsert { get; }
        bool OnInsert { get; }
        bool? BeforeOnUpdate { get; }
        bool OnUpdate { get; }
        bool? BeforeOnDelete { get; }
        bool OnDelete { get; }
        bool? BeforeDisabled { get; }
        bool Disabled { get; }
        string BeforeDefinition { get; }
        string Definition { get; }
    }
}
