using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class ColumnValues : IMetadata
    {
        /// <summary>
        /// Sample or reference values of one column; several rows per column are expected, one per
        /// value and kind.
        /// </summary>
        public int ValueId { get; set; }
        public int ColumnId { get; set; }
        public string Value { get; set; }
        /// <summary>
        /// 0 - top 10 values
        /// 1 - top 5 min and top 5 max values
        /// 2 - manual value
        /// 3 - lookup
        /// 4 - DQ RegEx
        /// 5 - dominant value
        /// 6 - ai example
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// Count of rows holding this value; null for kinds where no count applies, such as a
        /// manual value.
        /// </summary>
        public long? RowCount { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }

        /// <summary>
        /// Optional link to the source the value came from.
        /// </summary>
        public int? SourceId { get; set; }

        public virtual Columns Column { get; set; }
    }
}
