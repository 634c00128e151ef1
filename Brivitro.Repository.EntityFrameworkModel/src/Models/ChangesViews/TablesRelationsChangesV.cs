/*
 * Mutable row model for a change record about a relation between a primary-key table and a
 * foreign-key table. It implements ISCTChange directly rather than through a dedicated interface.
 * Each side has its own id, schema, name and type, and most of the descriptive fields come with a
 * Before counterpart.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models.ChangesViews
{
    public class TablesRelationsChangesV : ISCTChange
    {
        public int Id { get; set; }
        public int? UpdateId { get; set; }
        public int TableRelationId { get; set; }
        public int DatabaseId { get; set; }
        /// <summary>
        /// PkTableId and FkTableId have no Before counterparts; only the schema, name and type of
        /// each side carry earlier values.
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
        /// <summary>
        /// Disabled and BeforeDisabled are both bool?, unlike the current flags in
        /// TriggersChangesV, so either one may hold no value.
        /// </summary>
        public bool? Disabled { get; set; }
        public string FkType { get; set; }
        public string PkType { get; set; }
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
