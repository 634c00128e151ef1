/*
 * Adapts the Apache Atlas support base to Cloudera by overriding only identity and entry points:
 * the panel type, icons, enum values for commands and the shared type, and the XML connection
 * model. GetDatabases lists the Atlas services a Cloudera host exposes through ClouderaClient, and
 * synchronization goes through SynchronizeCloudera. Everything else is inherited from
 * ApacheAtlasSupport.
 */
using Brivitro.App.Classes;
using Brivitro.App.Data;
using Brivitro.App.Data.Cloudera;
using Brivitro.App.UserControls;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.Models;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.Import.Interfaces;
using Brivitro.Resources;
using DevExpress.XtraSplashScreen;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Brivitro.Shared.Enums;
using Brivitro.ApacheAtlasCatalog;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    internal class ClouderaSupport : ApacheAtlasSupport
    {
        public override PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.Cloudera;

        public override Image TypeImage => Resources.Resources.cloudera_16;

        public override Image TypeUserImage => Resources.Resources.cloudera_user_16;

        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.Cloudera;

        /// <summary>
        /// Skips the version check: the connection and version arguments are ignored and the
        /// Cloudera type is always returned.
        /// </summary>
        public override SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null)
        {
            return SharedDatabaseTypeEnum.DatabaseType.Cloudera;
        }


        /// <summary>
        /// Returns the Atlas service names rather than databases; the port argument is not passed
        /// to the client.
        /// </summary>
        public override List<string> GetDatabases(string host, string port, string login, string password, string sslType, SplashScreenManager splashScreenManager, IImportExceptionHandler exceptionHandler)
        {
            try
            {
                // Only an sslType that parses to Require turns SSL on; any other value, including
                // Prefer-style settings, leaves it off.
                var sslEncryption = SSLTypeEnum.StringToType(sslType) == SSLTypeEnum.SSLType.Require;
                var atlasClient = new ClouderaClient(host, login, password, "", sslEncryption);
                return atlasClient.GetAtlasServiceList();
            }
            catch (System.Exception e)
            {
                // The wait form is hidden before the message so the error is visible; a null
                // handler means the failure passes silently.
                if (splashScreenManager != null)
                    CommonFunctionsDatabase.SetWaitFormVisibility(splashScreenManager, false);
                if (exceptionHandler != null)
                    exceptionHandler.ShowMessageBox(e.Message, "Error", Shared.Enums.DailogEnums.MessageBoxButtonsEnum.MessageBoxButtons.Ok, Shared.Enums.DailogEnums.MessageBoxIconEnum.MessageBoxIcon.Error);
            }
            // Reached only after a caught error, so callers receive an empty list on failure and
            // cannot tell it apart from a host that has no services.
            return new List<string>();
        }

        /// <summary>
        /// A default-constructed version is returned without contacting the server, so all version
        /// fields keep their default values.
        /// </summary>
        public override DatabaseVersionUpdate GetVersion(object connection)
        {
            return new DatabaseVersionUpdate();
        }

        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(Classes.Synchronize.SynchronizeParameters synchronizeParameters)
        {
            return new SynchronizeCloudera(synchronizeParameters);
        }

        public override Brivitro.Data.Commands.Enums.DatabaseType GetTypeForCommands()
        {
            return Brivitro.Data.Commands.Enums.DatabaseType.Cloudera;
        }


        public override ConnectionBase GetXmlConnectionModel()
        {
            return new ClouderaConnection();
        }
    }
}
