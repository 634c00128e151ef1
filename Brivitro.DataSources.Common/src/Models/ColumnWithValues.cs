/*
 * Holds one result column: a name fixed at construction and an initially empty list that can be
 * filled with values.
 */
using System.Collections.Generic;

namespace Brivitro.DataSources.Common.Models
{
    public class ColumnWithValues
    {
        public string ColumnName { get; }
        public List<object> Values { get; }

        public ColumnWithValues(string columnName)
        {
            ColumnName = columnName;
            Values = new List<object>();
        }
    }
}
