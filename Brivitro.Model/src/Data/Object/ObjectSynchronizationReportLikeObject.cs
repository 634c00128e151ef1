/*
 * Extends ObjectSynchronizationObject with four text fields taken from the import row. Both data
 * constructors hand the reader or DataRow and the custom-field list to the base constructor
 * unchanged, and the parameterless constructor leaves every field at its default.
 * ReadStandardColumns lets the base read its columns first and then reads the four extra ones
 * through the same SynchronizationRecord.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Brivitro.Model.Data.CustomFields;

namespace Brivitro.Model.Data.Object
{
    /// <summary>
    /// A report, dashboard or other report-like object of a BI source; besides the object columns it
    /// reads folder_external_id, url, embed_url and tag.
    /// </summary>
    public class ObjectSynchronizationReportLikeObject : ObjectSynchronizationObject
    {
        public ObjectSynchronizationReportLikeObject()
        {
        }

        public ObjectSynchronizationReportLikeObject(DbDataReader dbDataReader, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
            : base(dbDataReader, objectsToLoadCustomFields)
        {
        }

        public ObjectSynchronizationReportLikeObject(DataRow dataRow, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
            : base(dataRow, objectsToLoadCustomFields)
        {
        }

        public string FolderExternalId { get; set; }
        public string Url { get; set; }
        public string EmbedUrl { get; set; }
        public string Tag { get; set; }

        internal override void ReadStandardColumns(SynchronizationRecord record)
        {
            base.ReadStandardColumns(record);
            // ReadString assigns only when the column exists, so a row without url leaves Url
            // unchanged, while a column that is present but NULL sets it to null.
            record.ReadString(value => FolderExternalId = value, "folder_external_id");
            record.ReadString(value => Url = value, "url");
            record.ReadString(value => EmbedUrl = value, "embed_url");
            record.ReadString(value => Tag = value, "tag");
        }
    }
}
