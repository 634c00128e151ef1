/*
 * Adapts the general Qlik Sense support to on-premises servers by overriding its settings and
 * members. It changes the panel and database types, asks for a full https host, enables schema
 * filtering and schema nodes in the tree, and supplies its own synchronization model and command
 * type. XML connection models and extended properties are refused with NotSupportedException.
 */
using Brivitro.App.Data.QlikSenseOnPrem;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Base;
using Brivitro.App.Data;
using Brivitro.App.Classes.Synchronize;
using System.Windows.Forms;
using Brivitro.Import.Models;
using System;
using System.Collections.Generic;
using Brivitro.App.Tools.Export;
using Brivitro.App.UserControls;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.Shared.Enums;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    internal class QlikSenseOnPremSupport : QlikSenseSupport
    {
        #region DatabaseSupportBase members

        #region DatabaseSupport settings
        public override PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.QlikSenseOnPrem;

        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType =>
            SharedDatabaseTypeEnum.DatabaseType.QlikSenseOnPrem;

        /// <summary>
        /// A full URL with scheme is shown, not a bare host name.
        /// </summary>
        public override string HostPlaceholder =>
            "https://server.domain.com";

        public override bool CanFilterBySchema => true;

        public override bool ShowSchemasOnTree => true;
        #endregion

        #region DatabaseSupport members

        /// <summary>
        /// Returns the on-premises type whatever the connection and version, so no server is
        /// rejected here.
        /// </summary>
        public override SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null)
        {
            return DatabaseType;
        }

        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters)
        {
            return new SynchronizeQlikSenseOnPrem(synchronizeParameters);
        }

        public override DatabaseType GetTypeForCommands()
        {
            return Brivitro.Data.Commands.Enums.DatabaseType.QlikSenseOnPrem;
        }

        /// <summary>
        /// Callers get a NotSupportedException instead of a connection model for this source, so
        /// command-line XML connection handling cannot be used with it.
        /// </summary>
        public override ConnectionBase GetXmlConnectionModel()
        {
            throw new NotSupportedException();
        }

        public override List<string> GetExtendedProperties(object connection, string host = null, List<string> schemas = null)
        {
            throw new NotSupportedException();
        }
        #endregion
        #endregion
    }
}
