/*
 * Holds the connection settings for an Azure Data Factory source and lists its databases. The
 * constructor copies the given values into the DatabaseRow fields. GetDatabasesAsync passes the
 * row's connection string for listing databases, its name and its service name, with the caller's
 * token and settings, to the Azure Data Factory support chosen by database type.
 */
using Brivitro.App.DatabasesSupport;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Import.ConnectionHelpers.AzureAuthentication;
using DevExpress.XtraSplashScreen;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Brivitro.App.Classes.Synchronize.DatabaseRows
{
    public class AzureDataFactoryDatabaseRow : DatabaseRow
    {
        public AzureDataFactoryDatabaseRow(SharedDatabaseTypeEnum.DatabaseType? databaseType, string user, string password,
            string name, string title, string host, int? id, string filter, string dbmsVersion)
            : base(databaseType: databaseType)
        {
            IsValidDatabase = true;
            User = user;
            Password = password;
            // Both schema flags are set to null rather than false.
            UseDifferentSchema = null;
            HasMultipleSchemas = null;
            Name = name;
            Title = title;
            Host = host;
            Id = id;
            Filter.SetRulesFromXml(filter);
            DbmsVersion = dbmsVersion;
        }
 
        public async Task<List<string>> GetDatabasesAsync(string bearerToken, AzureAuthenticationSettings settings, SplashScreenManager splashScreenManager = null)
        {
            // Any other database type returns an empty list without calling the support.
            if (this.Type == SharedDatabaseTypeEnum.DatabaseType.AzureDataFactory)
            {
                // The optional splash screen manager is passed through unchanged, so it may be
                // null.
                return await (DatabaseSupportFactory.GetDatabaseSupport(this.Type) as IAzureDataFactorySupport).GetDatabasesAsync(this.ConnectionStringForGettingDatabasesList, splashScreenManager, this.Name, ServiceName, settings, bearerToken);
            } else
            {
                return new List<string>();
            }
        }
    }
}
