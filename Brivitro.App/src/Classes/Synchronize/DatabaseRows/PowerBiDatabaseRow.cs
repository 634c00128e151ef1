/*
 * A connection row for Power BI sources that hands its constructor arguments unchanged to the base
 * row. It adds an asynchronous lookup of the databases available through a Power BI connection.
 * The lookup serves both the PowerBi and PowerBIReport types. It gets the IPowerBiSupport object
 * from DatabaseSupportFactory and awaits its GetDatabasesAsync with the connection, Azure
 * authentication settings, exception handler and optional splash screen.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using Brivitro.App.DatabasesSupport;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Import.ConnectionHelpers;
using Brivitro.Import.ConnectionHelpers.AzureAuthentication;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Models;
using Brivitro.DataProcessing.Synchronize.Classes;
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.AuthenticationType;

namespace Brivitro.App.Classes.Synchronize.DatabaseRows
{
    public class PowerBiDatabaseRow : DatabaseRow
    {
        public PowerBiDatabaseRow(SharedDatabaseTypeEnum.DatabaseType? databaseType,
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
            AuthenticationTypeEnum? sqlAuthentication,
            string perspective)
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
                  sqlAuthentication,
                  perspective)
        {
        }

        public async Task<List<string>> GetDatabasesAsync(PowerBiConnectionObject connection, AzureAuthenticationSettings settings, IExceptionHandler exceptionHandler, SplashScreenManager splashScreenManager = null)
        {
            switch (Type)
            {
                // The two types share this branch, but the factory is still called with the row's
                // actual Type, so each may receive its own support object.
                case SharedDatabaseTypeEnum.DatabaseType.PowerBi:
                case SharedDatabaseTypeEnum.DatabaseType.PowerBIReport:
                    return await (DatabaseSupportFactory.GetDatabaseSupport(Type) as IPowerBiSupport).GetDatabasesAsync(splashScreenManager, connection, exceptionHandler, settings);
                default:
                    // Any other Type, including null, gives an empty list rather than null, so
                    // callers can enumerate the result without checking.
                    return new List<string>();
            }
        }
    }
}
