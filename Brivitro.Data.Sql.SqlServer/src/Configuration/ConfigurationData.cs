/*
 * Configures SQL Server access for the shared base. Scripts are embedded in this assembly under
 * SqlFiles, batches are split on a line holding GO, and the SQL Server string-parameter mapping is
 * installed.
 */
using System;
using System.Reflection;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Helpers;

namespace Brivitro.Data.Sql.SqlServer.Configuration;

public class ConfigurationData:ConfigurationDataBase
{ 
    public ConfigurationData(string connectionString, int commandsTimeout, IProgressInvoker progressInvoker) : base(progressInvoker)
    {
        SqlFilesPath = "SqlFiles";
        Assembly = Assembly.GetExecutingAssembly();
        ConnectionString = connectionString;
        CommandsTimeout = commandsTimeout;
        CommandsSeparator = Environment.NewLine
                            + "GO"
                            + Environment.NewLine;
        // This assigns a static hook, so it changes how string parameters are built for the whole
        // process, not just this instance.
        Support.SqlCommandExtensions.ApplyExtensions();
    }
}
