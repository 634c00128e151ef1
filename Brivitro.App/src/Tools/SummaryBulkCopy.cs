using Brivitro.App.Tools.CustomFields;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Tools
{
    /// <summary>
    /// Bulk copy of the summary grids; it knows the custom fields and the class of the database
    /// shown.
    /// </summary>
    public class SummaryBulkCopy : DefaultBulkCopy
    {
        public CustomFieldsSupport CustomFieldsSupport { get; set; }

        public SharedDatabaseClassEnum.DatabaseClass? DatabaseClass { get; set; }
    }
}
