/*
 * Row of a staging table for change history. Each entry names a target Table and Column as
 * strings, holds Value and ValuePlain text, and ties the row to an UpdateId and a TmpTableRowId;
 * RowId is optional.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class TmpChangesHistory
    {
        public int Id { get; set; }
        public int UpdateId { get; set; }
        public int? DatabaseId { get; set; }
        public string Table { get; set; }
        public string Column { get; set; }
        public int TmpTableRowId { get; set; }
        public int? RowId { get; set; }
        public string Value { get; set; }
        public string ValuePlain { get; set; }
        public DateTime Datetime { get; set; }
        public int? UserId { get; set; }
        public string Product { get; set; }
        public string ClientVersion { get; set; }
        public int? SourceId { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
    }
}
