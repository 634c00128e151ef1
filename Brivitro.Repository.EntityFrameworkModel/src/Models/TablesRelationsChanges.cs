/*
 * Change-history record for a table relation, implementing ISCTChange. It copies the two table ids
 * and stores each end's schema and name as text, beside the relation's name, rules, disabled flag
 * and key types. It keeps Before-prefixed values of those fields, together with an Operation
 * string and a ValidFrom/ValidTo range.
 */
using System;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class TablesRelationsChanges : ISCTChange
    {
        public TablesRelationsChanges()
        {
        }

        public int Id { get; set; }
        public int? UpdateId { get; set; }
        public int TableRelationId { get; set; }
        public int DatabaseId { get; set; }
        /// <summary>
        /// This class has no navigation properties. Each table end is kept as an id plus schema and
        /// name text, so reading a record needs no join to Tables.
        /// </summary>
        public int PkTableId { get; set; }
        public int FkTableId { get; set; }
        public string PkTableSchema { get; set; }
        public string PkTableName { get; set; }
        public string FkTableSchema { get; set; }
        public string FkTableName { get; set; }
        public string Name { get; set; }
        public string UpdateRule { get; set; }
        public string DeleteRule { get; set; }
        public bool? Disabled { get; set; }
        public string FkType { get; set; }
        public string PkType { get; set; }
        /// <summary>
        /// There are no Before counterparts for PkTableId, FkTableId or DatabaseId. Only the text,
        /// rule, flag and type values are tracked as before-and-after pairs.
        /// </summary>
        public string BeforePkTableSchema { get; set; }
        public string BeforeFkTableSchema { get; set; }
        public string BeforePkTableName { get; set; }
        public string BeforeFkTableName { get; set; }
        public string BeforeName { get; set; }
        public string BeforeUpdateRule { get; set; }
        public string BeforeDeleteRule { get; set; }
        public bool? BeforeDisabled { get; set; }
        public string BeforeFkType { get; set; }
        public string BeforePkType { get; set; }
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
