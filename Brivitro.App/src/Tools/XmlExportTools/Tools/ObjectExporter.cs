/*
 * Finds which documentation's export data contains a given object, either by type and id or by
 * dependency row. The preferred documentation is checked first. The rest of the list is then
 * searched in order, skipping that one. The first match is returned through the out parameter.
 */
using Brivitro.App.Data.MetadataServer.Model;
using Brivitro.Shared.Enums;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System.Collections.Generic;
using System.Linq;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.App.Tools.XmlExportTools.Tools
{
    class ObjectExporter
    {
        /// <summary>
        /// Example: with documentations [A, B, C] and B preferred, the checks run B, then A, then
        /// C. The first that accepts the object is returned. If none does, the result is false and
        /// the out value is null.
        /// </summary>
        public static bool IsObjectForExport(List<Model.ExportDataWithDatabaseRow> allDocumentationsData, Model.ExportDataWithDatabaseRow firstDocumentationDataToCheck, SharedObjectTypeEnum.ObjectType objectType, int? objectId, out Model.ExportDataWithDatabaseRow documentationContainingObject)
        {
            bool isObjectForExport = firstDocumentationDataToCheck.IsObjectForExport(objectType, objectId);

            if (isObjectForExport)
            {
                documentationContainingObject = firstDocumentationDataToCheck;
                return isObjectForExport;
            }

            foreach (Model.ExportDataWithDatabaseRow exportData in allDocumentationsData)
            {
                // Reference equality skips the preferred entry, which was already checked. If it
                // appears more than once, every occurrence is skipped.
                if (exportData == firstDocumentationDataToCheck)
                {
                    continue;
                }

                isObjectForExport = exportData.IsObjectForExport(objectType, objectId);

                if (isObjectForExport)
                {
                    documentationContainingObject = exportData;
                    return isObjectForExport;
                }
            }

            // Reaching this point means every check failed. isObjectForExport is therefore false,
            // even when the list is empty.
            documentationContainingObject = null;
            return isObjectForExport;
        }


        /// <summary>
        /// Same search order as the overload above, with each documentation asked about a
        /// dependency row instead of a type and id.
        /// </summary>
        public static bool IsObjectForExport(List<Model.ExportDataWithDatabaseRow> allDocumentationsData, Model.ExportDataWithDatabaseRow firstDocumentationDataToCheck, DependencyRow node, out Model.ExportDataWithDatabaseRow documentationContainingObject)
        {
            bool isObjectForExport = firstDocumentationDataToCheck.IsObjectForExport(node);

            if (isObjectForExport)
            {
                documentationContainingObject = firstDocumentationDataToCheck;
                return isObjectForExport;
            }

            foreach (Model.ExportDataWithDatabaseRow exportData in allDocumentationsData)
            {
                if (exportData == firstDocumentationDataToCheck)
                {
                    continue;
                }
                isObjectForExport = exportData.IsObjectForExport(node);

                if (isObjectForExport)
                {
                    documentationContainingObject = exportData;
                    return isObjectForExport;
                }
            }

            documentationContainingObject = null;
            return isObjectForExport;
        }

        /// <summary>
        /// Returns false when the list or the id is null. Otherwise it is true if any row has a
        /// matching ObjectId.
        /// </summary>
        private static bool IsObjectIn(List<Brivitro.Import.Models.ObjectRow> list, int? objectId)
        {
            return list != null && objectId != null && list.Any(t => t.ObjectId == objectId);
        }
    }
}
