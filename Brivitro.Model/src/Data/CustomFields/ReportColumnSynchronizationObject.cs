using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Brivitro.Model.Data.Tables.Columns;

namespace Brivitro.Model.Data.CustomFields
{
    /// <summary>
    /// A column of a report or dataset of a BI source (a field, measure or visual); TableExternalId
    /// points at the report item it belongs to.
    /// </summary>
    public class ReportColumnSynchronizationObject : ColumnSynchronizationObject
    {
        public ReportColumnSynchronizationObject()
        {
        }

        public ReportColumnSynchronizationObject(DbDataReader dbDataReader, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
            : base(dbDataReader, objectsToLoadCustomFields)
        {
        }

        /// <summary>
        /// Names are part of a non-clustered index. A repository whose SQL Server allows only 900
        /// bytes per index key keeps 400 characters of a name (nvarchar, two bytes each, with room for
        /// the other key columns); newer versions (1,700 bytes) keep 800. Titles keep 250 characters.
        /// </summary>
        public const int NAME_LENGTH_WITH_900_BYTES_LIMIT = 400;
        public const int NAME_LENGTH = 800;
        public const int TITLE_LENGTH = 250;

        public void TruncateData(bool isDbVersionWith900BytesNonClusteredIndexLimit)
        {
            int nameLength = isDbVersionWith900BytesNonClusteredIndexLimit ? NAME_LENGTH_WITH_900_BYTES_LIMIT : NAME_LENGTH;
            Name = Cut(Name, nameLength);
            Title = Cut(Title, TITLE_LENGTH);
        }

        private static string Cut(string text, int length)
        {
            return text != null && text.Length > length ? text.Substring(0, length) : text;
        }
    }
}
