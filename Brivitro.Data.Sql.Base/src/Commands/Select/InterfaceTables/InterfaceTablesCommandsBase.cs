/*
 * Reads, for the import process, the list of database names and the validation errors recorded in
 * each import table for one database. Every method passes its own MethodInfo and an optional
 * transaction to the inherited GetCommand. It then binds its parameters and maps the result to
 * either strings or InterfaceTableErrorObject lists. The command group "Select.InterfaceTables" is
 * fixed once in the constructor. No state is kept between calls, and a caller that passes a
 * transaction has the read run inside it.
 */
using Brivitro.Data.Base.Interfaces.Select.InterfaceTables;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.InterfaceTables;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace Brivitro.Data.Sql.Base.Commands.Select.InterfaceTables;

public class InterfaceTablesCommandsBase<ConnectionType>
    : CommandsBase<ConnectionType>, IInterfaceTablesCommands
    where ConnectionType : DbConnection, new()
{
    /// <summary>
    /// Fixes the command group "Select.InterfaceTables" that the base class receives alongside
    /// configurationData; nothing else is configured here.
    /// </summary>
    public InterfaceTablesCommandsBase(ConfigurationDataBase configurationData)
        : base(configurationData, "Select.InterfaceTables")
    { }

    /// <summary>
    /// Returns the database_name column of every row as strings. The report-type list from
    /// SharedObjectTypeEnum is bound as one custom parameter rather than as a single value.
    /// </summary>
    public List<string> GetDatabaseNamesForImport(DbTransaction transaction = null)
    {
        // GetCurrentMethod hands GetCommand this method's own MethodInfo, so each method here
        // identifies itself instead of naming its command in a string. Renaming a method changes
        // what GetCommand receives.
        return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
               .AddCustomParameter("REPORT_TYPES_STORED_IN_TABLES_TABLE",
                   SharedObjectTypeEnum.GetListOfReportTypesStoredInTablesTable())
               .ExecuteForValues<string>("database_name");
    }

    /// <summary>
    /// Same parameter and result column as GetDatabaseNamesForImport; the two differ only in the
    /// MethodInfo each passes to GetCommand.
    /// </summary>
    public List<string> GetDatabaseNamesForReportingImport(DbTransaction transaction = null)
    {
        return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
               .AddCustomParameter("REPORT_TYPES_STORED_IN_TABLES_TABLE",
                   SharedObjectTypeEnum.GetListOfReportTypesStoredInTablesTable())
               .ExecuteForValues<string>("database_name");
    }

    /// <summary>
    /// Binds databaseName as database_name and maps each row to an InterfaceTableErrorObject. The
    /// per-table error methods below follow this same pattern and differ only in their own
    /// MethodInfo, except the data lineage one.
    /// </summary>
    public List<InterfaceTableErrorObject> GetImportColumnsTableErrors(string databaseName, DbTransaction transaction = null)
    {
        return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
               .AddParameter("database_name", databaseName)
               .ExecuteForObjects<InterfaceTableErrorObject>();
    }
    
    public List<InterfaceTableErrorObject> GetImportProceduresParametersTableErrors(string databaseName, DbTransaction transaction = null)
    {
        return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
               .AddParameter("database_name", databaseName)
               .ExecuteForObjects<InterfaceTableErrorObject>();
    }
    
    public List<InterfaceTableErrorObject> GetImportProceduresTableErrors(string databaseName, DbTransaction transaction = null)
    {
        return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
               .AddParameter("database_name", databaseName)
               .ExecuteForObjects<InterfaceTableErrorObject>();
    }

    public List<InterfaceTableErrorObject> GetImportTablesForeignKeysColumnsTableErrors(string databaseName,
        DbTransaction transaction = null)
    {        
        return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
               .AddParameter("database_name", databaseName)
               .ExecuteForObjects<InterfaceTableErrorObject>();
    }
    public List<InterfaceTableErrorObject> GetImportTablesKeysColumnsTableErrors(string databaseName,
        DbTransaction transaction = null)
    {
        return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
               .AddParameter("database_name", databaseName)
               .ExecuteForObjects<InterfaceTableErrorObject>();
    }
    
    public List<InterfaceTableErrorObject> GetImportTablesTableErrors(string databaseName, DbTransaction transaction = null)
    {        
        return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
               .AddParameter("database_name", databaseName)
               .ExecuteForObjects<InterfaceTableErrorObject>();
    }
    
    public List<InterfaceTableErrorObject> GetImportTriggersTableErrors(string databaseName, DbTransaction transaction = null)
    {        
        return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
               .AddParameter("database_name", databaseName)
               .ExecuteForObjects<InterfaceTableErrorObject>();
    }
    
    /// <summary>
    /// Each returned row is expanded through GetJsonErrors, and the results are flattened into one
    /// list. For example, two rows yielding three errors and zero errors give a list of three.
    /// </summary>
    public List<InterfaceTableErrorObject> GetImportDataLineageTableErrors(string databaseName, DbTransaction transaction = null)
    {
        return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
               .AddParameter("database_name", databaseName)
               .ExecuteForObjects<InterfaceTableErrorObject>()
               .SelectMany(x => x.GetJsonErrors())
               .ToList();
    }
    
    public List<InterfaceTableErrorObject> GetImportReportsTableErrors(string databaseName, DbTransaction transaction = null)
    {
        return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
            .AddParameter("database_name", databaseName)
            .ExecuteForObjects<InterfaceTableErrorObject>();
    }
    
    public List<InterfaceTableErrorObject> GetImportLinkedSourcesTableErrors(string databaseName, DbTransaction transaction = null)
    {
        return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
            .AddParameter("database_name", databaseName)
            .ExecuteForObjects<InterfaceTableErrorObject>();
    }

    /// <summary>
    /// Like the other per-table methods, this returns the mapped rows as they are, without the
    /// GetJsonErrors flattening used for data lineage.
    /// </summary>
    public List<InterfaceTableErrorObject> GetImportDataLineageProcessesTableErrors(string databaseName, DbTransaction transaction = null)
    {
        return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
               .AddParameter("database_name", databaseName)
               .ExecuteForObjects<InterfaceTableErrorObject>();
    }
}
