/*
 * Lists column names with one flag per kind of object (tables, procedures, reports, columns,
 * triggers, parameters); the flags are independent, so a name can be marked for any combination of
 * them.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class HistoryChangesColumns
    {
        public int Id { get; set; }
        public string ColumnName { get; set; }
        public bool Tables { get; set; }
        public bool Procedures { get; set; }
        public bool Reports { get; set; }
        public bool Columns { get; set; }
        public bool Triggers { get; set; }
        public bool Parameters { get; set; }
    }
}
