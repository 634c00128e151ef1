using System.Collections.Generic;

namespace Brivitro.App.Classes.Synchronize.Tools
{
    /// <summary>
    /// The keys (primary, unique, foreign) a column takes part in. A column read once per key
    /// gets one entry per key; the rows are merged by concatenating their lists.
    /// </summary>
    public class ColumnUniqueConstraintWithFkDataContainer
    {
        public List<ColumnUniqueConstraintData> Data { get; set; } = new List<ColumnUniqueConstraintData>();
    }
}
