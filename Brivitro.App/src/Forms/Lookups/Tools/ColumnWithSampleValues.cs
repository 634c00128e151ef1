using Brivitro.Data.Base.Commands.Parameters.Types;
using System.Collections.Generic;

namespace Brivitro.App.Forms.Lookups.Tools
{
    /// <summary>
    /// A column with the sample of its values read from its database and the number of its unique
    /// values (-1 when the database could not be read).
    /// </summary>
    public class ColumnWithSampleValues
    {
        public int ColumnId { get; set; }
        public string ColumnName { get; set; }
        public string TableName { get; set; }
        public string DatabaseName { get; set; }
        public List<LookupValueFromDatabase> Values { get; set; } = new List<LookupValueFromDatabase>();
        public long ColumnUniqueValuesCount { get; set; }
        public WarningType WarningType { get; set; }
    }
}
