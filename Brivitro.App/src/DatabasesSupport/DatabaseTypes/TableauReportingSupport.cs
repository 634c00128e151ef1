/*
 * Adapts the inherited Tableau support to the TableauReporting source type. It overrides the
 * database and command types, the synchronization and XML connection models, the version check and
 * comment export, and keeps every other member of TableauSupport. Comment export goes through a
 * TableauCommentsExporter created for each call, and the export target is marked as
 * TableauComments.
 */
using Brivitro.App.Data;
using Brivitro.App.Data.TableauReporting;
using Brivitro.App.Tools;
using Brivitro.App.Tools.ExtendedPropertiesExport;
using Brivitro.App.Tools.ExtendedPropertiesExport.Exporters;
using Brivitro.App.Tools.Export;
using Brivitro.App.UserControls;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.Shared.Enums;
using System.Windows.Forms;
using Brivitro.Shared.DatabasesSupport;
using Brivitro.App.Classes.Synchronize;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.Interfaces;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.Import.Models;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes {
    class TableauReportingSupport : TableauSupport {
        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.TableauReporting;

        public override bool IsImportingLinkedSources => true;

        public override bool IsAssigningLinkedSourcesToObjects => true;

        public override bool CanFilterBySchema => true;

        public override string HostPlaceholder => "https://eu-west-1a.online.tableau.com";

        public override SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null) {
            // Only a lower bound is checked: any version from the first supported one upward is
            // accepted without a prompt. An older one shows an error box and returns null.
            if (version < VersionInfo.FirstSupportedVersion) {
                GeneralMessageBoxesHandling.Show("This version of Tableau is not supported.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, owner: owner);
                return null;
            }

            return SharedDatabaseTypeEnum.DatabaseType.TableauReporting;
        }

        public override Brivitro.Data.Commands.Enums.DatabaseType GetTypeForCommands() => Brivitro.Data.Commands.Enums.DatabaseType.TableauReporting;

        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters) {
            // Overrides the base hook so synchronization runs through SynchronizeTableauReporting.
            return new SynchronizeTableauReporting(synchronizeParameters);
        }
        public override string ExportToDatabaseButtonDescription => "Export comments (Tableau Data Management Addon required)";

        /// <summary>
        /// Names the kind of object the database export loads, tying it to Tableau comments.
        /// </summary>
        public override LoadObjectTypeEnum TypeOfExportToDatabase => LoadObjectTypeEnum.TableauComments;

        public override void ExportExtendedPropertiesOrComments(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl, Form owner = null) {
            // The exporter receives only the worker, connection string and database id, so the
            // custom-field and object-type controls passed in do not shape this export.
            TableauCommentsExporter exporter = new TableauCommentsExporter(exportWorker, connectionString, currentDatabaseId);
            exporter.ExportDescription(owner);
        }

        /// <summary>
        /// Returns true for this source, in line with the export method above.
        /// </summary>
        public override bool CanExportExtendedPropertiesOrComments => true;

        public override ConnectionBase GetXmlConnectionModel() {
            return new TableauReportingConnection();
        }
    }
}
