/*
 * Oracle connection variant for Oracle PeopleSoft sources. It inherits the XML settings,
 * connection string and getters, reports its own DatabaseType, and stores the row's Name in Owner
 * instead of Schema. Apart from that slot and the multiple-schema handling, its row mapping copies
 * the base Oracle mapping field for field.
 */
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.Enums;
using Brivitro.Import.Enums.Extensions;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Tools.CommandLine.Common;
using System.Xml.Serialization;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    public class OraclePeopleSoftConnection : OracleConnection
    {
        #region Properties
        [XmlElement]
        public string Owner { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// The inherited GetConnectionString also passes this type to the shared helper.
        /// </summary>
        public override DatabaseType GetConnectionCommandType() => DatabaseType.OraclePeopleSoft;

        public override void SetConnection(IImportDatabaseRow databaseRow)
        {
            this.ConnectionType = databaseRow.Param1;
            this.Host = databaseRow.Host;

            // A row identifier that is neither ServiceName nor SID leaves InstanceIdentifier
            // unchanged.
            if (databaseRow.InstanceIdentifier == InstanceIdentifierEnum.InstanceIdentifier.ServiceName)
            {
                this.InstanceIdentifier = "SERVICE_NAME";
            }
            else if (databaseRow.InstanceIdentifier == InstanceIdentifierEnum.InstanceIdentifier.SID)
            {
                this.InstanceIdentifier = "SID";
            }

            this.ServiceName = databaseRow.ServiceName;
            this.SID = databaseRow.OracleSid;
            this.Port = databaseRow.Port;
            this.User = databaseRow.User;
            this.Password = new XmlTextObject(databaseRow.PasswordEncrypted, isEncrypted: true);
            // Schema stays unset; the row's Name becomes the owner.
            this.Owner = databaseRow.Name;
            this.IsMultipleSchemas = databaseRow.HasMultipleSchemas;
            this.WalletLocation = databaseRow.Param2;
            this.DataSource = databaseRow.Param3;

            this.SetParseSQL(databaseRow);
        }

        public override bool SetDataInDatabaseRow(IImportDatabaseRow databaseRow, IExceptionHandler exceptionHandler)
        {
            databaseRow.Param1 = this.ConnectionType;
            databaseRow.Host = this.Host;

            // Only an exact "SID" selects SID; any other text, including null, is stored as
            // ServiceName.
            if (this.InstanceIdentifier == "SID")
            {
                databaseRow.InstanceIdentifier = InstanceIdentifierEnum.InstanceIdentifier.SID;
            }
            else
            {
                databaseRow.InstanceIdentifier = InstanceIdentifierEnum.InstanceIdentifier.ServiceName;
            }

            databaseRow.OracleSid = this.SID;
            databaseRow.ServiceName = this.ServiceName;
            databaseRow.Port = this.Port;
            databaseRow.User = this.User;
            this.SetPassword(databaseRow, this.Password);
            // Unlike the base class, this leaves HasMultipleSchemas and UseDifferentSchema on the
            // row untouched, even though SetConnection reads IsMultipleSchemas from the row.
            databaseRow.Name = this.Owner;
            databaseRow.Param2 = this.WalletLocation;
            databaseRow.Param3 = this.DataSource;
            databaseRow.Type = this.GetConnectionCommandType().AsDatabaseType();
            databaseRow.ParseSQL = this.GetParseSQL();

            return true;
        }
        #endregion
    }
}
