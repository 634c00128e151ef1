/*
 * Counts the field values in one content category and exposes that category's text label for
 * display and for the debugger.
 */
using System.Diagnostics;
using Brivitro.DataSources.Base.DataProfiling.Enums;

namespace Brivitro.DataSources.Base.DataProfiling.Model
{
    [DebuggerDisplay("{FieldValueContentTypeValue}: {Count}")]
    public class ValueContentTypeStatistics
    {
        public FieldValueContentTypeEnum.FieldValueContentType? FieldValueContentType { get; set; }
        /// <summary>
        /// Recomputed on every read; a null or undefined category yields a null label.
        /// </summary>
        public string FieldValueContentTypeValue => FieldValueContentTypeEnum.GetValue(this.FieldValueContentType);
        public long Count { get; set; }
    }
}
