/*
 * Specializes the Azure storage support for Blob Storage by supplying its icons, a null host
 * placeholder, and the fixed enum values that shared code and commands use for this storage type.
 */
using System.Drawing;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    internal class AzureBlobStorageSupport : AzureStorageSupport
    {
        public override string HostPlaceholder => null;
        public override Image TypeImage => Brivitro.Resources.Resources.azure_blob_storage_16;
        public override Image TypeUserImage => Brivitro.Resources.Resources.azure_blob_storage_user_16;
        protected override Shared.Enums.SharedDatabaseTypeEnum.DatabaseType DatabaseType => Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.AzureBlobStorage;
        /// <summary>
        /// Ignores the connection, version and owner arguments and always reports Azure Blob
        /// Storage, so this check opens no connection and shows no form.
        /// </summary>
        public override Shared.Enums.SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, Brivitro.Import.Models.DatabaseVersionUpdate version, System.Windows.Forms.Form owner = null) => Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.AzureBlobStorage;

        public override Brivitro.Data.Commands.Enums.DatabaseType GetTypeForCommands() => Brivitro.Data.Commands.Enums.DatabaseType.AzureBlobStorage;
    }
}
