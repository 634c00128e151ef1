/*
 * Declares the interface-table repository contract, extending the non-generic IRepository, where
 * every member except the two name-list reads is keyed by a databaseName string. Members pair up
 * by import table: a Validate method returning bool and a matching Get...Errors method returning
 * InterfaceTableErrorObject lists. Aggregate validation and error reads exist for standard and
 * reporting import, alongside inserting and clearing import errors.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Import.Enums;
using Brivitro.Import.Interfaces;
using Brivitro.Model.Data.InterfaceTables;
using Brivitro.Repository.EntityFrameworkModel;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    public interface IInterfaceTablesDB : IRepository
    {
        /// <summary>
        /// Members that validate, insert or clear errors take an IImportExceptionHandler and no
        /// Form, while every read takes an owner Form that defaults to null.
        /// </summary>
        bool ClearInterfaceTablesImportErrors(string databaseName, IImportExceptionHandler exceptionHandler);
        List<InterfaceTableErrorObject> GetAllImportErrors(string databaseName, Form owner = null);
        /// <summary>
        /// These two take no databaseName and return plain string lists, one for import and one for
        /// reporting import.
        /// </summary>
        List<string> GetDatabaseNamesForImport(Form owner = null);
        List<string> GetDatabaseNamesForReportingImport(Form owner = null);
        List<InterfaceTableErrorObject> GetImportColumnsTableErrors(string databaseName, Form owner = null);
        List<InterfaceTableErrorObject> GetImportDataLineageTableErrors(string databaseName, Form owner = null);
        List<InterfaceTableErrorObject> GetImportProceduresParametersTableErrors(string databaseName, Form owner = null);
        List<InterfaceTableErrorObject> GetImportProceduresTableErrors(string databaseName, Form owner = null);
        List<InterfaceTableErrorObject> GetImportTablesForeignKeysColumnsTableErrors(string databaseName, Form owner = null);
        List<InterfaceTableErrorObject> GetImportTablesKeysColumnsTableErrors(string databaseName, Form owner = null);
        List<InterfaceTableErrorObject> GetImportTablesTableErrors(string databaseName, Form owner = null);
        List<InterfaceTableErrorObject> GetImportTriggersTableErrors(string databaseName, Form owner = null);
        List<InterfaceTableErrorObject> GetReportsImportErrors(string databaseName, Form owner = null);
        bool InsertErrorsIntoImportErrorsTable(string databaseName, IImportExceptionHandler exceptionHandler);
        bool ValidateAllImportTables(string databaseName, IImportExceptionHandler exceptionHandler);        
        /// <summary>
        /// Reporting import has its own aggregate validation and its own error read,
        /// GetReportsImportErrors, separate from ValidateAllImportTables and GetAllImportErrors.
        /// </summary>
        bool ValidateAllImportTablesForReportingImport(string databaseName, IImportExceptionHandler exceptionHandler);
        bool ValidateImportColumnsTable(string databaseName, IImportExceptionHandler exceptionHandler);
        bool ValidateImportDataLineageTable(string databaseName, IImportExceptionHandler exceptionHandler);
        bool ValidateImportProceduresParametersTable(string databaseName, IImportExceptionHandler exceptionHandler);
        bool ValidateImportProceduresTable(string databaseName, IImportExceptionHandler exceptionHandler);
        bool ValidateImportTablesForeignKeysColumnsTable(string databaseName, IImportExceptionHandler exceptionHandler);
        bool ValidateImportTablesKeysColumnsTable(string databaseName, IImportExceptionHandler exceptionHandler);
        bool ValidateImportTablesTable(string databaseName, IImportExceptionHandler exceptionHandler);
        bool ValidateImportTriggersTable(string databaseName, IImportExceptionHandler exceptionHandler);
    }
}
