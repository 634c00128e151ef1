/*
 * Change-history record for one table, implementing ISCTChange. Each row pairs the current Schema,
 * Name, ObjectType, Subtype, Definition and ExternalId with Before-prefixed copies. It tags them
 * with an Operation string and a ValidFrom/ValidTo range, and links to the table through TableId
 * and DatabaseId.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class TablesChanges : ISCTChange
    {
        public TablesChanges()
        {
        }

        public int Id { get; set; }
        public int? UpdateId { get; set; }
        public int TableId { get; set; }
        public int DatabaseId { get; set; }
        public string Schema { get; set; }
        public string Name { get; set; }
        public string ObjectType { get; set; }
        public string Subtype { get; set; }
        public string Definition { get; set; }
        public string BeforeSchema { get; set; }
        public string BeforeName { get; set; }
        public string BeforeObjectType { get; set; }
        public string BeforeSubtype { get; set; }
        public string BeforeDefinition { get; set; }
        public string Operation { get; set; }
        public DateTime? DbmsLastModificationDate { get; set; }
        public DateTime? ValidFrom { get; set; }
        public DateTime? ValidTo { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public string Description { get; set; }
        public DateTime? DescriptionDate { get; set; }
        public string DescriptionBy { get; set; }
        public string ExternalId { get; set; }
        public string BeforeExternalId { get; set; }
        /// <summary>
        /// These flags are non-nullable, so both read false unless set. The date fields, by
        /// contrast, stay null until assigned.
        /// </summary>
        public bool HasColumnsChanges { get; set; }
        public bool HasTriggersChanges { get; set; }
    }
}
