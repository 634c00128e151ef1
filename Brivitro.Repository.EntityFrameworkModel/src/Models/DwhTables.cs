/*
 * Entity recording, for each Date, a table's schema, name, module, row count and space in
 * megabytes.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class DwhTables
    {
        public DateTime Date { get; set; }
        /// <summary>
        /// TableId is nullable, so a row can exist without one.
        /// </summary>
        public int? TableId { get; set; }
        public string TableSchema { get; set; }
        public string TableName { get; set; }
        public string TableModule { get; set; }
        public long? Rows { get; set; }
        public decimal? TotalSpaceMb { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime LastModificationDate { get; set; }
    }
}
