/*
 * A connection row for SharePoint Lists sources that passes its constructor arguments to the base
 * row. It adds two operations: listing the Microsoft Graph sites reachable through a connection,
 * and testing a connection. Both act only when Type is SharePointLists; otherwise listing returns
 * an empty list and testing defers to the base row's own test. For SharePoint Lists, listing goes
 * through the ISharePointSupport object from DatabaseSupportFactory. Testing goes through the
 * SharepointListsConnectionsSupport object from ConnectionsSupportFactory.
 */
using System.Collections.Generic;
using DevExpress.XtraSplashScreen;
using Brivitro.App.DatabasesSupport;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Import.ConnectionHelpers.AzureAuthentication;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Models;
using Brivitro.DataProcessing.Synchronize.Classes;
using Brivitro.Import.SourcesSupports.ConnectionsSupports;
using Brivitro.Import.SourcesSupports.Factories;
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.AuthenticationType;
using Microsoft.Graph.Models;

namespace Brivitro.App.Classes.Synchronize.DatabaseRows
{
    public class SharePointDatabaseRow : DatabaseRow
    {
        public SharePointDatabaseRow(SharedDatabaseTypeEnum.DatabaseType? databaseType,
            string name,
            string title,
            string host,
            string user,
            string password,
            bool windowsAuthentication,
            int? id,
            string filter,
            string dbmsVersion,
            string port,
            AuthenticationTypeEnum? sqlAuthentication)
            : base(
                  databaseType,
                  name,
                  title,
                  host,
                  user,
                  password,
                  windowsAuthentication,
                  id,
                  filter,
                  dbmsVersion,
                  port,
                  sqlAuthentication)
        {
        }

        public List<Site> GetDatabases(object connection, AzureAuthenticationSettings settings, IExceptionHandler exceptionHandler, SplashScreenManager splashScreenManager = null)
        {
            switch (Type)
            {
                case SharedDatabaseTypeEnum.DatabaseType.SharePointLists:
                    return (DatabaseSupportFactory.GetDatabaseSupport(Type) as ISharePointSupport).GetDatabases(splashScreenManager, connection, exceptionHandler, settings);
                default:
                    return new List<Site>();
            }
        }

        public ConnectionResult TryConnection(object connection, IExceptionHandler exceptionHandler, bool useOnlyRequiredFields = false)
        {
            // Comparing the nullable Type with == is false when Type is null, so a row without a
            // type goes to the base test.
            if (Type == SharedDatabaseTypeEnum.DatabaseType.SharePointLists)
            {
                // Type.Value cannot throw here because the check above has already excluded null.
                var connectionsSupport = ConnectionsSupportFactory
                    .GetConnectionsSupport(Type.Value) as SharepointListsConnectionsSupport;
                // ConnectionString is passed as a delegate, so the support reads it only when it
                // connects.
                var result = connectionsSupport.TryConnection(() => ConnectionString, connection);
                // On failure the support closes the connection held in the result, so a failed
                // test leaves nothing open. On success the result is returned with its connection
                // still open, and the caller takes charge of it.
                if (!result.IsSuccess)
                {
                    connectionsSupport.CloseConnection(result.Connection);
                }

                return result;
            }
            return base.TryConnection(exceptionHandler, useOnlyRequiredFields);
        }
    }
}
