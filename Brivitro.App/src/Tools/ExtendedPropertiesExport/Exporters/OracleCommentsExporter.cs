/*
 * Exports object comments to Oracle by reusing the generic description exporter. The object list
 * comes from CommentsExportHelper and is limited to table views. Exception handling is passed to a
 * handler injected through the constructor, so the database-specific filtering of errors lives
 * outside this class.
 */
using Brivitro.App.Tools.Export;
using Brivitro.Shared.Enums;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Brivitro.App.Tools.ExtendedPropertiesExport.Exporters
{
    class OracleCommentsExporter : DBDescriptionExporter<OracleConnection>
    {
        private readonly CommentsExportHelper helper;
        /// <summary>
        /// Passed as the view filter when the helper loads description objects.
        /// </summary>
        private readonly string viewType = "TABLE";

        public override string DescriptionLabel => "comments";

        public OracleCommentsExporter(BackgroundProcessingWorker exportWorker, string connectionString, int databaseId, ICommentsExportExceptionHanlder exceptionHandler) : base(exportWorker, connectionString, databaseId)
        {
            // The helper keeps the injected handler, and HandleExceptions below delegates to it.
            helper = new CommentsExportHelper(exceptionHandler);
        }

        protected override List<DBDescription> GetDescriptionObjects()
        {
            return helper.GetDescriptionObjects(databaseId, types, viewType);
        }

        /// <summary>
        /// DescriptionObjects is reloaded before every export, so objects changed since the last
        /// call are picked up. Descriptions are always exported: the base is called with true
        /// whatever value is passed in.
        /// </summary>
        public override void ExportDescription(bool exportDescriptions = true, Form owner = null)
        {
            DescriptionObjects = GetDescriptionObjects();
            base.ExportDescription(true, owner);
        }

        protected override void HandleExceptions(Action action, List<DBDescription> objectsFailureList, DBDescription description)
        {
            helper.HandleExceptions(action, objectsFailureList, description);
        }

        /// <summary>
        /// Fills DescriptionObjects without exporting anything, so the objects can be prepared
        /// before an export is run.
        /// </summary>
        public override void InitializeExportObjects(bool exportDescriptions = true)
        {
            DescriptionObjects = GetDescriptionObjects();
        }
    }
}
