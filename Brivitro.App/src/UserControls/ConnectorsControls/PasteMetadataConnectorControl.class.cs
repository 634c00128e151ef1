/*
 * Builds the paste-metadata connector's DatabaseRow from the application's own SQL Server
 * connection string instead of from panel input, keeping the previous row's Id, filter rules XML
 * and DBMS version. Reading panel values does nothing and validation returns true, so nothing on
 * the panel changes or blocks the row.
 */
using Brivitro.App.Classes.Databases;
using Brivitro.App.Classes.DatabasesConnection;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.Object.Sql;
using Brivitro.App.Classes.Synchronize.Tables;
using Brivitro.App.DatabasesSupport;
using Brivitro.App.Import.Module.Import;
using Brivitro.App.Import.Module.Sql;
using Brivitro.App.Tools;
using static Brivitro.Shared.Enums.AuthenticationType;
using Brivitro.Shared.Helpers;
using Brivitro.Shared.Validation;
using Microsoft.Data.SqlClient;
using System.Windows.Forms;

namespace Brivitro.App.UserControls.ConnectorsControls
{
    public class PasteMetadataConnectorControl : InterfaceTablesConnectorControl
    {
        protected override PanelTypeEnum.PanelType PanelType { get { return PanelTypeEnum.PanelType.PasteMetadata; } }

        /// <summary>
        /// Server, user, password and integrated security come from the parsed connection string;
        /// when listing databases the current row's Name is kept, otherwise the connection's
        /// initial catalog becomes the Name.
        /// </summary>
        protected override void SetPanelNewDBRowValues(bool forGettingDatabasesList = false)
        {
            string documentationTitle = GetDocumentationTitle();
            var builder = new SqlConnectionStringBuilder(StaticData.BrivitroConnectionDetails.BrivitroConnectionString);
            var authenticationType = GetAuthenticationType(builder);
            // The initializer runs before the assignment, so Param1 takes the previous row's Name,
            // or an empty string if it is null: previous Name "Sales" with catalog "Meta" gives
            // Name "Meta" and Param1 "Sales".
            DatabaseRow = new DatabaseRow(
                 SelectedDatabaseType,
                 forGettingDatabasesList ? DatabaseRow?.Name : builder.InitialCatalog,
                 documentationTitle,
                 builder.DataSource,
                 builder.UserID,
                 builder.Password,
                 builder.IntegratedSecurity,
                 DatabaseRow.Id,
                 DatabaseRow.Filter.GetRulesXml(),
                 DatabaseRow.DbmsVersion,
                 accessTokenValue: null,
                 authenticationType: authenticationType)
            { Param1 = DatabaseRow.Name ?? "" };
        }

        /// <summary>
        /// Left empty because the panel has no input fields.
        /// </summary>
        protected override void ReadPanelValues()
        {

        }
        protected override bool ValidatePanelRequiredFields(bool testForGettingDatabasesList, bool testForGettingWarehousesList = false,
            bool testForGettingPerspectiveList = false)
        {
            // No fields are entered on this panel, so there is nothing to require.
            return true;
        }
    }
}
