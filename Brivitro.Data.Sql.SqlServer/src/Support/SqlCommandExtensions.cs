/*
 * Supplies the SQL Server rule for string parameters and installs it into the shared DbCommand
 * parameter helpers.
 */
using System.Data;
using System.Data.Common;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Microsoft.Data.SqlClient;

namespace Brivitro.Data.Sql.SqlServer.Support;

public static class SqlCommandExtensions
{
    public static void ApplyExtensions()
    {
        DbCommandParametersExtensions.GetStringParameterFunction = GetStringParameterFunctionSqlServerImplementation;
    }

    private static DbParameter GetStringParameterFunctionSqlServerImplementation(DbParameter parameter, string value)
    {
        parameter.DbType = DbType.StringFixedLength;
        
        // A null value or one longer than 4000 characters keeps StringFixedLength and its existing
        // Size. For example, "abc" becomes NVarChar with Size 3, and an empty string gets Size 0.
        if (value != null)
        {
            int maxLength = 4000; //SqlServer limits parameter to 8k bytes (4k Unicode characters)
            if (value.Length <= maxLength)
            {
                if(parameter is SqlParameter)
                {
                    (parameter as SqlParameter).SqlDbType = SqlDbType.NVarChar;
                    parameter = parameter as SqlParameter;
                }

                parameter.Size = value.Length;
            }
        }

        return parameter;
    }
}
