/*
 * Reporting version of the paste-metadata connector panel: it builds its DatabaseRow from the
 * application's stored SQL Server connection string rather than panel input, keeping the previous
 * row's Id, filter rules XML and DBMS version.
 */
using Brivitro.App.Classes.Databases;
using Brivitro.App.DatabasesSupport;

namespace Brivitro.App.UserControls.ConnectorsControls
{
    public class PasteMetadataReportingConnectorControl : InterfaceTablesReportingConnectorControl
    {
        protected override PanelTypeEnum.PanelType PanelType { get { return PanelTypeEnum.PanelType.PasteMetadataReporting; } }


        protected override void SetPanelNewDBRowValues(bool forGettingDatabasesList = false)
        {
            string documentationTitle = GetDocumentationTitle();
            var builder = new Microsoft.Data.SqlClient.SqlConnectionStringBuilder(
                                                            StaticData.BrivitroConnectionDetails?.BrivitroConnectionString);
            var authenticationType = GetAuthenticationType(builder);

            // Param1 is read from the old DatabaseRow before the new one is assigned, so it holds
            // the previous Name.
            DatabaseRow = new Classes.Synchronize.DatabaseRow(SelectedDatabaseType,
                forGettingDatabasesList ? DatabaseRow?.Name :
                builder.InitialCatalog, documentationTitle, builder.DataSource, builder.UserID, builder.Password,
                builder.IntegratedSecurity, DatabaseRow.Id, DatabaseRow.Filter.GetRulesXml(), DatabaseRow.DbmsVersion,
                accessTokenValue: null, authenticationType: authenticationType)
            { Param1 = DatabaseRow.Name ?? "" };
        }
        /// <summary>
        /// Nothing to read: the panel has no inputs.
        /// </summary>
        protected override void ReadPanelValues()
        {
        }

        protected override bool ValidatePanelRequiredFields(bool testForGettingDatabasesList, bool testForGettingWarehousesList = false, bool testForGettingPerspectiveList = false)
        {
            // Always valid, since no fields are entered.
            return true;
        }
    }
}
