using Brivitro.Repository.EntityFrameworkModel.Customization;
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    /// <summary>
    /// Import staging row for one relationship between a primary key table and a foreign key
    /// table, each named by database, schema and table; its column pairs are staged in
    /// TmpImportRelationsColumns.
    /// </summary>
    public class TmpImportRelations : CustomFieldsData
    {
        public int Id { get; set; }
        public int DatabaseId { get; set; }
        public int? UpdateId { get; set; }
        public string Name { get; set; }
        public string PkTableDatabaseName { get; set; }
        public string PkTableSchema { get; set; }
        public string PkTableName { get; set; }
        public string FkTableDatabaseName { get; set; }
        public string FkTableSchema { get; set; }
        public string FkTableName { get; set; }
        public string PkType { get; set; }
        public string FkType { get; set; }
        public bool IsPkFromCurrentDatabase { get; set; }
        public bool IsFkFromCurrentDatabase { get; set; }
        public string Description { get; set; }
        public string UpdateRule { get; set; }
        public string DeleteRule { get; set; }
    }
}
