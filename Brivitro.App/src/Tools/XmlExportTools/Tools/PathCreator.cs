using Brivitro.App.Helpers.Enums;
using Brivitro.App.Tools.XmlExportTools.Model;
using Brivitro.Shared.Enums;
using Brivitro.Shared.ObjectTypesSupport;

namespace Brivitro.App.Tools.XmlExportTools.Tools
{
    /// <summary>
    /// The paths of the pages of an exported documentation:
    /// doc/{documentation}/{object type folder}/{object}.html.
    /// </summary>
    public class PathCreator
    {
        public const string PAGE_EXTENSION = ".html";

        /// <summary>
        /// The path of an object's page in the documentation; with withExtension false the page's
        /// extension is left off (for links the pages resolve themselves). An undefined type, or
        /// one without export support, has no folder, so its page lies in the documentation's folder.
        /// </summary>
        public string CreateLink(ExportDataWithDatabaseRow databaseExportData, SharedObjectTypeEnum.ObjectType objectType, string objectIdStringForPath, bool withExtension)
        {
            var folder = objectType == SharedObjectTypeEnum.ObjectType.Undefined || !ObjectTypesStrategy.ObjectTypes.ContainsKey(objectType)
                ? null
                : ObjectTypeHelper.GetExportSupport(objectType)?.ExportTypeLabel;
            var path = databaseExportData?.IdStringPath ?? "doc";
            if (!string.IsNullOrEmpty(folder))
            {
                path += "/" + folder;
            }
            path += "/" + Paths.RemoveInvalidFilePathCharacters(objectIdStringForPath, "_");
            return withExtension ? path + PAGE_EXTENSION : path;
        }
    }
}
