/*
 * Serves as the shared base entity for objects that belong to a catalogued database, adding to
 * CustomFieldsData the identity, naming, definition, synchronization, audit and description fields
 * and implementing IDatabase. DatabaseId pairs with the Database navigation to tie each object to
 * one Databases row, while ParentId and ParentObjectType let an object point at a parent of any
 * type.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Brivitro.Repository.EntityFrameworkModel.Customization
{
    public class BaseDatabaseObject : CustomFieldsData, IDatabase
    {
        /// <summary>
        /// Virtual so a derived entity can override the key property.
        /// </summary>
        public virtual int Id { get; set; }
        public int DatabaseId { get; set; }
        public string Schema { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string ExternalId { get; set; }
        public string Description { get; set; }
        public string ObjectType { get; set; }
        public string Definition { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// These three dates are nullable because they may be unknown, unlike CreationDate and
        /// LastModificationDate below.
        /// </summary>
        public DateTime? DbmsCreationDate { get; set; }
        public DateTime? DbmsLastModificationDate { get; set; }
        public DateTime? SynchronizationDate { get; set; }
        public string SynchronizedBy { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public bool? ExistsInDbms { get; set; }
        public string DescriptionSearch { get; set; }
        public string DescriptionPlain { get; set; }
        public string DescriptionSource { get; set; }
        public int? SourceId { get; set; }
        public string Source { get; set; }
        public string Subtype { get; set; }
        public bool TempSyncStatus { get; set; }
        public int? UpdateId { get; set; }
        public int? ParentId { get; set; }
        public string ParentObjectType { get; set; }

        /// <summary>
        /// Marked Obsolete, so any use of these counters draws a warning.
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
        /// Virtual so Entity Framework can lazy-load it through a proxy when that is enabled.
        /// </summary>
        public virtual Models.Databases Database { get; set; }
    }
}
