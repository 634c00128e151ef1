using System.Collections.Generic;

namespace Brivitro.App.Classes.Synchronize.Tools
{
    /// <summary>
    /// The objects a column refers to. A column read once per reference gets one entry per
    /// reference; the rows are merged by concatenating their lists.
    /// </summary>
    public class ColumnReferenceDataContainer
    {
        public List<ColumnReferenceData> Data { get; set; } = new List<ColumnReferenceData>();
    }
}
