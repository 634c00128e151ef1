using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    /// <summary>
    /// Import staging row for one column pair of a relationship, matched to its relation row by
    /// RelationName and the table names.
    /// </summary>
    public class TmpImportRelationsColumns
    {
        public int Id { get; set; }
        public int DatabaseId { get; set; }
        public int? UpdateId { get; set; }
        public string RelationName { get; set; }
        public string PkTableDatabaseName { get; set; }
        public string PkTableSchema { get; set; }
        public string PkTableName { get; set; }
        public string FkTableDatabaseName { get; set; }
        public string FkTableSchema { get; set; }
        public string FkTableName { get; set; }
        public string PkColumnName { get; set; }
        public string FkColumnName { get; set; }
        public string PkColumnPath { get; set; }
        public string FkColumnPath { get; set; }
        public int OrdinalPosition { get; set; }
        public bool IsPkFromCurrentDatabase { get; set; }
        public bool IsFkFromCurrentDatabase { get; set; }
    }
}
