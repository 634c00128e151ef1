using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Brivitro.Shared.Enums;

namespace Brivitro.App.DatabasesSupport
{
    /// <summary>
    /// The supported version range of each connector, loaded from ConnectorsVersion.xml beside the
    /// program. A connector the file does not name accepts every version.
    /// </summary>
    public static class ConnectorsVersion
    {
        /// <summary>
        /// Name of the file the ranges are read from, in the program's folder.
        /// </summary>
        public const string FileName = "ConnectorsVersion.xml";

        private static readonly ConnectorsVersionDictionary connectorsVersionInfo = new ConnectorsVersionDictionary();

        public static IDictionary<SharedDatabaseTypeEnum.DatabaseType, ConnectorVersionInfo> ConnectorsVersionInfo => connectorsVersionInfo;

        /// <summary>
        /// Reads the ranges from the file; entries whose type name is unknown are skipped. A
        /// missing file leaves every connector without limits.
        /// </summary>
        public static void LoadFromXML()
        {
            string path = Path.Combine(AppContext.BaseDirectory, FileName);
            connectorsVersionInfo.Clear();
            if (!File.Exists(path))
                return;
            XmlSerializer serializer = new XmlSerializer(typeof(List<SerializableConnectorVersion>));
            using (FileStream stream = File.OpenRead(path))
            {
                var entries = (List<SerializableConnectorVersion>)serializer.Deserialize(stream);
                foreach (SerializableConnectorVersion entry in entries)
                {
                    if (Enum.TryParse(entry.databaseType, out SharedDatabaseTypeEnum.DatabaseType type) && entry.versionInfo != null)
                        connectorsVersionInfo[type] = entry.versionInfo;
                }
            }
        }

        /// <summary>
        /// Gives an unbounded range for a connector that has no entry.
        /// </summary>
        private class ConnectorsVersionDictionary : Dictionary<SharedDatabaseTypeEnum.DatabaseType, ConnectorVersionInfo>, IDictionary<SharedDatabaseTypeEnum.DatabaseType, ConnectorVersionInfo>
        {
            ConnectorVersionInfo IDictionary<SharedDatabaseTypeEnum.DatabaseType, ConnectorVersionInfo>.this[SharedDatabaseTypeEnum.DatabaseType key]
            {
                get => TryGetValue(key, out ConnectorVersionInfo info) ? info : new ConnectorVersionInfo();
                set => this[key] = value;
            }
        }
    }
}
