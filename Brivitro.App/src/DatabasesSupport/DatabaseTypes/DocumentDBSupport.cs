/*
 * Reuses the MongoDB support and overrides only what identifies DocumentDB: images, host
 * placeholder, synchronization model, command type, XML connection model, shared database type and
 * display name. Dependency import is switched off. The version check adds a confirmation step: a
 * version outside the supported range is accepted only when the user answers Yes in a warning box.
 */
using System;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.App.Data.DocumentDB;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.Models;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.Resources;
using Brivitro.Shared.DatabasesSupport;
using Brivitro.Shared.Enums;
using Type = System.Type;
using System.Windows.Forms;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    internal class DocumentDBSupport : MongoDBSupport, IDatabaseSupport, IDatabaseSupportShared
    {
        /// <summary>
        /// Overrides the inherited dependency flag so dependencies are not imported for DocumentDB.
        /// </summary>
        public override bool CanImportDependencies
        {
            get { return false; }
        }
        public override string HostPlaceholder { get { return null; } }
        public override System.Drawing.Image TypeImage { get { return Brivitro.Resources.Resources.documentdb_16; } }
        public override System.Drawing.Image TypeUserImage { get { return Brivitro.Resources.Resources.documentdb_user_16; } }

        /// <summary>
        /// Each call builds a new SynchronizeDocumentDB from the given parameters.
        /// </summary>
        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters)
        {
            return new SynchronizeDocumentDB(synchronizeParameters);
        }

        public override Brivitro.Data.Commands.Enums.DatabaseType GetTypeForCommands()
        {
            return Brivitro.Data.Commands.Enums.DatabaseType.DocumentDB;
        }

        public override ConnectionBase GetXmlConnectionModel()
        {
            return new DocumentDBConnection();
        }

        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType { get { return SharedDatabaseTypeEnum.DatabaseType.DocumentDB; } }
        /// <summary>
        /// A version is in range when it is at least FirstSupportedVersion and below
        /// FirstNotSupportedVersion, so a version equal to FirstNotSupportedVersion counts as
        /// unsupported and triggers the warning prompt.
        /// </summary>
        public override SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null)
        {
            if (version < VersionInfo.FirstSupportedVersion
                || version >= VersionInfo.FirstNotSupportedVersion)
            {
                var handlingResult = GeneralMessageBoxesHandling.Show(GetNotSupportedText(true),
                        "Unsupported version", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, null, 1, owner);
                // A null handling result makes the null-conditional comparison fail too, so
                // closing or cancelling the box returns null just like answering No.
                if (handlingResult?.DialogResult != DialogResult.Yes)
                    return null;
            }
            return SharedDatabaseTypeEnum.DatabaseType.DocumentDB;
        }

        /// <summary>
        /// The isLite argument is ignored; both modes get FriendlyDisplayName.
        /// </summary>
        public override string GetFriendlyDisplayNameForImport(bool isLite)
        {
            return FriendlyDisplayName;
        }
    }
}
