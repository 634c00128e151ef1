/*
 * Adds to database support an async lookup of Power BI database names that takes a typed
 * PowerBiConnectionObject, an exception handler and Azure authentication settings.
 */
using System.Collections.Generic;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.ConnectionHelpers.AzureAuthentication;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using Brivitro.Import.ConnectionHelpers;
using Brivitro.Shared.DatabasesSupport;
using System.Threading.Tasks;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces
{
    internal interface IPowerBiSupport : IDatabaseSupport, IDatabaseSupportShared
    {
        /// <summary>
        /// Unlike the Azure Data Factory lookup, this one has no owner form and no bearer token
        /// parameter.
        /// </summary>
        Task<List<string>> GetDatabasesAsync(SplashScreenManager splashScreenManager, PowerBiConnectionObject connection, IExceptionHandler exceptionHandler,
            AzureAuthenticationSettings settings);
    }
}
