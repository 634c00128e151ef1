/*
 * Mutable row model for a trigger change record that implements ITriggersChanges. Each current
 * flag and its bool? Before counterpart satisfy the interface as a pair, while Name and Type have
 * only current values. Id, UpdateId, DatabaseId, Operation and the date and description fields are
 * extra.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces.Changes;
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models.ChangesViews
{
    public class TriggersChangesV : ITriggersChanges
    {
        public int Id { get; set; }
        public int? UpdateId { get; set; }
        public int TriggerId { get; set; }
        public int DatabaseId { get; set; }
        public int TableId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// The current flags must stay plain bool to match ITriggersChanges, so an instance created
        /// without setting them reads false for each.
        /// </summary>
        public bool Before { get; set; }
        public bool After { get; set; }
        public bool InsteadOf { get; set; }
        public bool OnInsert { get; set; }
        public bool OnUpdate { get; set; }
        public bool OnDelete { get; set; }
        public bool Disabled { get; set; }
        public string Definition { get; set; }
        public bool? BeforeBefore { get; set; }
        public bool? BeforeAfter { get; set; }
        public bool? BeforeInsteadOf { get; set; }
        public bool? BeforeOnInsert { get; set; }
        public bool? BeforeOnUpdate { get; set; }
        public bool? BeforeOnDelete { get; set; }
        public bool? BeforeDisabled { get; set; }
        public string BeforeDefinition { get; set; }
        /// <summary>
        /// Type is a free string, and nothing in this class limits its values.
        /// </summary>
        public string Type { get; set; }
        public string Operation { get; set; }
        public DateTime? ValidFrom { get; set; }
        public DateTime? ValidTo { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public string Description { get; set; }
        public DateTime? DescriptionDate { get; set; }
        public string DescriptionBy { get; set; }
    }
}
