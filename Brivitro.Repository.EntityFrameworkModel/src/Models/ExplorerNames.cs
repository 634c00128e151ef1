/*
 * Entity pairing a Name string with nullable counts for tables, columns, reports, report fields,
 * terms and objects, plus a required CreationDate.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class ExplorerNames
    {
        public string Name { get; set; }
        public int? Tables { get; set; }
        public int? Columns { get; set; }
        public int? Reports { get; set; }
        public int? ReportFields { get; set; }
        public int? Terms { get; set; }
        public int? Objects { get; set; }
        public DateTime CreationDate { get; set; }
    }
}
