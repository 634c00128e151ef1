/*
 * Reports whether a SQL Server database has a CLR assembly named 'Brivitro' that also answers
 * calls. It first looks the assembly up in sys.assemblies, then calls one of its scalar functions,
 * and returns true only when both steps succeed.
 */
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.DataSources.Common.Interfaces;
using Brivitro.DataSources.DbConnection.Commands.DataProfiling;
using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.DataSources.QueryBuilders.Interfaces;
using Microsoft.Data.SqlClient;

namespace Brivitro.DataSources.DbConnection.SqlServer.Commands
{
    public class DataQualityCommandsSet : DataQualityCommandsSetBase<SqlConnection>, IDataQualityCommandsSet
    {
        public DataQualityCommandsSet(ConfigurationDataBase configurationData, IQueryBuilderHelpers queryBuilderHelpers, object connection = null)
            : base(configurationData, queryBuilderHelpers, connection)
        {
        }

        public bool IsBrivitroCLRAssemblyInstalled()
        {
            try
            {
                // When no row matches, the scalar result is null, and GetValueOrDefault turns that
                // into false.
                bool assemblyInstalled = CreateCommand(@"
                        SELECT 1
                        FROM sys.assemblies
                        WHERE name = 'Brivitro';", null).ExecuteScalarManaged<bool?>().GetValueOrDefault();
                if (assemblyInstalled)
                {
                    // The catalog row alone is not enough, so one function is called with a fixed
                    // argument. The check passes only if that call returns true.
                    return CreateCommand(@"SELECT [dbo].[Brivitro_DataQuality_IsValidPolishPESEL]('56071727289');", null)
                                          .ExecuteScalarManaged<bool?>().GetValueOrDefault();
                }
                return false;
            }
            catch
            {
                // Any exception from either query gives false and is not passed on.
                return false;
            }
        }
    }
}
