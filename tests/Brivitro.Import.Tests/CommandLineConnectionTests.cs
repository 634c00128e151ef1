/*
 * xUnit tests for the command-line connection classes. One test deserializes an Amazon QuickSight
 * connection from an XML file and reads it back through its getters. Another checks that an Oracle
 * connection set to use a SID puts that SID in its connect data. A third builds a Fivetran
 * connection from a repository database row, faked with DispatchProxy, whose password is encrypted
 * with SimpleAES, and reads the connection string back as JSON.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Tools.CommandLine.Common;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.Settings.Cryptography;
using Newtonsoft.Json;
using Xunit;

namespace Brivitro.Import.Tests
{
    public class CommandLineConnectionTests
    {
        [Fact]
        public void ConnectionIsReadFromTheImportFile()
        {
            // A random file name in the temp folder; the finally block deletes the file whatever
            // the asserts do.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            File.WriteAllText(path, @"<?xml version=""1.0"" encoding=""utf-8""?>
<AmazonQuickSightConnection>
  <Timeout>120</Timeout>
  <ParseSQL>true</ParseSQL>
  <Host>quicksight.eu-west-1</Host>
  <Database>sales</Database>
  <Password IsEncrypted=""false"">secret</Password>
  <User>reader</User>
  <AccessKeyId>AKIA1</AccessKeyId>
  <Region>eu-west-1</Region>
</AmazonQuickSightConnection>");
            try
            {
                AmazonQuickSightConnection connection;
                using (var stream = File.OpenRead(path))
                {
                    connection = (AmazonQuickSightConnection)new XmlSerializer(typeof(AmazonQuickSightConnection)).Deserialize(stream);
                }

                Assert.Equal(120, connection.Timeout);
                Assert.True(connection.GetParseSQL());
                // The full database name is the source type and the host joined by "@".
                Assert.Equal("AmazonQuickSight@quicksight.eu-west-1", connection.GetDatabaseFull());
                Assert.Equal("sales", connection.GetDatabase());
                Assert.Equal("reader", connection.GetLogin());
                Assert.Equal("secret", connection.GetPassword());
                // IsEncrypted="false" marks the password as plain text, so GetPassword returns it
                // unchanged.
                Assert.False(connection.Password.IsEncrypted);
                Assert.Equal("eu-west-1", connection.Region);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void OracleConnectionWithSidConnectsToTheSid()
        {
            // InstanceIdentifier "SID" is the choice under test: the SID value must end up in
            // CONNECT_DATA.
            var connection = new OracleConnection
            {
                ConnectionType = "DIRECT",
                Host = "db1",
                Port = 1521,
                InstanceIdentifier = "SID",
                SID = "ORCL",
                User = "reader",
                Password = new XmlTextObject("secret", false)
            };

            Assert.Contains("(CONNECT_DATA=(SID=ORCL))", connection.GetConnectionString(false, false, false));
        }

        [Fact]
        public void FivetranConnectionFromAStoredDatabaseRowPutsTheDecryptedSecretInItsConnectionString()
        {
            // The proxy serves every IImportDatabaseRow getter from StoredDatabaseRow.Invoke; it
            // is cast through object to reach Values.
            var databaseRow = DispatchProxy.Create<IImportDatabaseRow, StoredDatabaseRow>();
            ((StoredDatabaseRow)(object)databaseRow).Values = new Dictionary<string, object>
            {
                [nameof(IImportDatabaseRow.Name)] = "group1",
                [nameof(IImportDatabaseRow.User)] = "key1",
                [nameof(IImportDatabaseRow.PasswordEncrypted)] = new SimpleAES().EncryptToString("secret1")
            };
            var connection = new FivetranConnection();
            connection.SetConnection(databaseRow);

            // The Fivetran connection string is a JSON object whose apiKey, apiSecret and group
            // come from the row's User, PasswordEncrypted and Name.
            var values = JsonConvert.DeserializeObject<Dictionary<string, string>>(connection.GetConnectionString(false, false, false));

            Assert.Equal("key1", values["apiKey"]);
            Assert.Equal("secret1", values["apiSecret"]);
            Assert.Equal("group1", values["group"]);
        }

        /// <summary>A database row as loaded from the repository: the properties given, the rest unset.</summary>
        public class StoredDatabaseRow : DispatchProxy
        {
            /// <summary>
            /// Keyed by property name, without the get_ prefix.
            /// </summary>
            public Dictionary<string, object> Values { get; set; }

            protected override object Invoke(MethodInfo method, object[] args)
            {
                // A property getter is named "get_" plus the property name, so Substring(4) gives
                // the key; unset properties and any other member return null.
                return method.Name.StartsWith("get_") && Values.TryGetValue(method.Name.Substring(4), out var value) ? value : null;
            }
        }
    }
}
