using System;

namespace Brivitro.Model.Data.History
{
    /// <summary>
    /// One change of one field (title, description or a custom field) of one repository object:
    /// the table and column the field is stored in, the row's id, the new value as HTML and as plain
    /// text, and who made the change with which product and version.
    /// </summary>
    public class HistoryModel
    {
        public int ChangesHistoryId { get; set; }
        public int? DatabaseId { get; set; }
        public string Table { get; set; }
        public string Column { get; set; }
        public int RowId { get; set; }
        public string Value { get; set; }
        public string ValuePlain { get; set; }
        public int? UserId { get; set; }
        public string Product { get; set; }
        public string ClientVersion { get; set; }
        public DateTime Datetime { get; set; }
        public string CreatedBy { get; set; }

        /// <summary>
        /// Whether the change cleared the field (no value, neither HTML nor plain). Set by
        /// <see cref="SetFlag"/>.
        /// </summary>
        public bool IsValueEmpty { get; private set; }

        /// <summary>
        /// Sets <see cref="IsValueEmpty"/> from the values read.
        /// </summary>
        public void SetFlag()
        {
            IsValueEmpty = string.IsNullOrEmpty(Value) && string.IsNullOrEmpty(ValuePlain);
        }
    }
}
