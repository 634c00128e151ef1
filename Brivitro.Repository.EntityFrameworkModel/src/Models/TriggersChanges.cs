/*
 * Records one change to a trigger. The current flags and definition sit beside nullable
 * Before-prefixed copies of the earlier values, together with Operation text, an optional
 * ValidFrom/ValidTo range and description audit fields.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class TriggersChanges : ISCTChange
    {
        /// <summary>
        /// Unlike Triggers, this type stores DatabaseId and TableId as plain ids and has no
        /// navigation properties.
        /// </summary>
        public int Id { get; set; }
        public int? UpdateId { get; set; }
        public int TriggerId { get; set; }
        public int DatabaseId { get; set; }
        public int TableId { get; set; }
        public string Name { get; set; }
        public bool Before { get; set; }
        public bool After { get; set; }
        public bool InsteadOf { get; set; }
        public bool OnInsert { get; set; }
        public bool OnUpdate { get; set; }
        public bool OnDelete { get; set; }
        public bool Disabled { get; set; }
        public string Definition { get; set; }
        /// <summary>
        /// Each Before-prefixed property mirrors the same-named property without the prefix, so
        /// BeforeBefore pairs with Before. Because they are nullable, any of them can be left
        /// empty.
        /// </summary>
        public bool? BeforeBefore { get; set; }
        public bool? BeforeAfter { get; set; }
        public bool? BeforeInsteadOf { get; set; }
        public bool? BeforeOnInsert { get; set; }
        public bool? BeforeOnUpdate { get; set; }
        public bool? BeforeOnDelete { get; set; }
        public bool? BeforeDisabled { get; set; }
        public string BeforeDefinition { get; set; }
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
