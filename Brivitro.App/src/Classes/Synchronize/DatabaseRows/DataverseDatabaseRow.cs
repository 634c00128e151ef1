/*
 * A connection row for Dataverse and Microsoft Dynamics 365 sources. Its constructor passes null
 * for the five trailing base arguments. Connection tests for those two types go through
 * DataverseConnectionsSupport, and any other type falls back to the base row's test.
 */
using System;
using Brivitro.DataProcessing.Synchronize.Classes;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.ConnectionsSupports;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Classes.Synchronize.DatabaseRows
{
    public class DataverseDatabaseRow : DatabaseRow
    {
        public DataverseDatabaseRow(SharedDatabaseTypeEnum.DatabaseType? databaseType, string name, string title,
            string host, string user, string password, bool windowsAuthentication, int? id, string filter,
            string dbmsVersion) : base(databaseType, name, title, host, user, password, windowsAuthentication, id, filter, dbmsVersion,null, null, null, null, null)
        {
        }
        
        public ConnectionResult TryConnection(object connection, IExceptionHandler exceptionHandler, bool useOnlyRequiredFields = false)
        {
            switch (Type)
            {
                case SharedDatabaseTypeEnum.DatabaseType.Dataverse:
                case SharedDatabaseTypeEnum.DatabaseType.MicrosoftDynamics365:
                    // ConnectionString is passed as a delegate, so it is read when the support
                    // evaluates it rather than at this point. exceptionHandler and
                    // useOnlyRequiredFields are not used on this path.
                    return DataverseConnectionsSupport.TryConnection(() => ConnectionString, connection);
                default:
                    return base.TryConnection(exceptionHandler, useOnlyRequiredFields);
            }
        }
    }
}
