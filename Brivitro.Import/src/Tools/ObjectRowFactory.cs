/*
 * Turns a synchronization object into the row type used for import. Report-like objects become
 * ReportObjectRow instances carrying the external id, folder external id, URL, embed URL and tag,
 * while every other object becomes a plain ObjectRow.
 */
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Import.Models;
using Brivitro.Model.Data.Object;
using Brivitro.Shared.Enums;

namespace Brivitro.Import.Tools;

public static class ObjectRowFactory
{
    public static ObjectRow CreateObjectRow(ObjectSynchronizationObject synchronizationObject, 
        int? databaseId, bool? multipleSchemasDatabase, SharedDatabaseTypeEnum.DatabaseType? databaseType, 
        BaseCustomFieldsSupport customFieldsSupport = null)
    {
        ObjectRow objectRow = null;
        if (synchronizationObject is ObjectSynchronizationReportLikeObject reportLikeObject)
        {
            objectRow = new ReportObjectRow(synchronizationObject, databaseId, multipleSchemasDatabase,
                databaseType,
                reportLikeObject.ExternalId,
                reportLikeObject.FolderExternalId,
                reportLikeObject.Url,
                reportLikeObject.EmbedUrl,
                customFieldsSupport)
            {
                Tag = reportLikeObject.Tag
            };
        }
        else
        {
            objectRow = new ObjectRow(synchronizationObject, databaseId, multipleSchemasDatabase,
                databaseType, customFieldsSupport);
            // Title is filled from the synchronization object only when the constructed row left
            // it null, so a title set by the constructor is kept.
            objectRow.Title ??= synchronizationObject.Title;
        }

        return objectRow;
    }
}
