/*
 * Pairs a database type, kept as its enum name string, with its ConnectorVersionInfo in a
 * [Serializable] class with public fields.
 */
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;

namespace Brivitro.App.DatabasesSupport
{
    [Serializable]
    public class SerializableConnectorVersion
    {
        public string databaseType;
        public ConnectorVersionInfo versionInfo;

        /// <summary>
        /// Leaves both fields null.
        /// </summary>
        public SerializableConnectorVersion()
        { }

        public SerializableConnectorVersion(KeyValuePair<SharedDatabaseTypeEnum.DatabaseType, ConnectorVersionInfo> keyValuePair)
        {
            // ToString stores the enum member name, for example "AmazonS3File", not its number.
            this.databaseType = keyValuePair.Key.ToString();
            this.versionInfo = keyValuePair.Value;
        }
    }
}
