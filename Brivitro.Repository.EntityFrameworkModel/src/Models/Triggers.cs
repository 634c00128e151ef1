/*
 * Entity for a trigger attached to a table. It carries timing flags, event flags, the definition
 * text and audit fields, and it inherits custom-field data from CustomFieldsData. TableId is the
 * key value behind the Table navigation property.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class Triggers : CustomFieldsData, IScript
    {
        public int TriggerId { get; set; }
        public int TableId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Before, After and InsteadOf are independent booleans, so nothing here stops more than
        /// one from being set. The same holds for the three event flags below.
        /// </summary>
        public bool Before { get; set; }
        public bool After { get; set; }
        public bool InsteadOf { get; set; }
        public bool OnInsert { get; set; }
        public bool OnUpdate { get; set; }
        public bool OnDelete { get; set; }
        public bool Disabled { get; set; }
        public string Definition { get; set; }
        public string Status { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public int? SourceId { get; set; }
        public string Type { get; set; }
        public string Source { get; set; }
        public bool TempSyncStatus { get; set; }
        public int? UpdateId { get; set; }
        public string Subtype { get; set; }
        /// <summary>
        /// Obsolete makes any code that uses these counters draw a build-time warning. They remain
        /// ordinary readable and writable properties.
        /// </summary>
        [Obsolete]
        public int CommentsCount { get; set; }
        [Obsolete]
        public decimal Rating { get; set; }
        [Obsolete]
        public int RatingCount { get; set; }
        [Obsolete]
        public int OpenWarningsCount { get; set; }
        [Obsolete]
        public int WarningsCount { get; set; }
        [Obsolete]
        public int OpenTodosCount { get; set; }
        [Obsolete]
        public int TodosCount { get; set; }

        /// <summary>
        /// Virtual so that Entity Framework can override it in lazy-loading proxies.
        /// </summary>
        public virtual Tables Table { get; set; }
    }
}
