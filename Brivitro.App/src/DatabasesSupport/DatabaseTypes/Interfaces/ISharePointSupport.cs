/*
 * Adds to database support a call that returns SharePoint sites as Microsoft Graph Site objects,
 * using an untyped connection, an exception handler and Azure authentication settings.
 */
using Azure.Identity;
using Brivitro.Import.ConnectionHelpers.AzureAuthentication;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Shared.DatabasesSupport;
using DevExpress.Mvvm.Native;
using DevExpress.XtraSplashScreen;
using Brivitro.Import.ConnectionHelpers;
using Microsoft.Graph;
using Microsoft.Graph.Models;
using System.Collections.Generic;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces
{
    internal interface ISharePointSupport : IDatabaseSupport, IDatabaseSupportShared
    {
        /// <summary>
        /// Although it is named GetDatabases, it returns sites, and it is synchronous, unlike the
        /// Power BI lookup.
        /// </summary>
        List<Site> GetDatabases(SplashScreenManager splashScreenManager, object connection, IExceptionHandler exceptionHandler, AzureAuthenticationSettings settings);
    }
}
