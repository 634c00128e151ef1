/*
 * A plain data holder with no logic: on top of the members it inherits from CustomFieldsData, it
 * carries one trigger's name, subtype, timing and event flags, definition text and the optional
 * ids it may be linked to.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization;
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    /// <summary>
    /// Import staging row (tmp_import_triggers) for one trigger, tied to its table by name, schema
    /// and type.
    /// </summary>
    public class TmpImportTriggers : CustomFieldsData
    {
        public int Id { get; set; }
        public int DatabaseId { get; set; }
        public int? UpdateId { get; set; }
        public string ObjectName { get; set; }
        public string ObjectSchema { get; set; }
        public string ObjectType { get; set; }
        public string Name { get; set; }
        public string Subtype { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Each flag is a nullable bool, so it can be true, false or unset; nothing here requires
        /// exactly one timing flag or at least one event flag.
        /// </summary>
        public bool? Before { get; set; }
        public bool? After { get; set; }
        public bool? InsteadOf { get; set; }
        public bool? OnInsert { get; set; }
        public bool? OnUpdate { get; set; }
        public bool? OnDelete { get; set; }
        public bool? Disabled { get; set; }
        public string Definition { get; set; }
        public int? TableId { get; set; }
        public int? TriggerId { get; set; }
        public bool? SctInserted { get; set; }
        public bool? SctUpdated { get; set; }
    }
}
